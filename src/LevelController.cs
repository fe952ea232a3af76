/*
 * Picks one sub-level prefab and instantiates it as a child. On a replay it takes the stored
 * curSubLevel; otherwise it draws a random index from 0 to Count minus 1 and stores it, so a
 * replay rebuilds the same layout.
 */
using System;
using System.Collections.Generic;
using MiniFramework;
using UnityEngine;

/// <summary>
/// 关卡控制
/// </summary>
public class LevelController : MonoBehaviour
{
    public List<GameObject> levels = new List<GameObject>();
    void Awake()
    {
        int index = 0;
        if(GameManager.Instance.isAgain)
        {
            index = GameManager.Instance.curSubLevel;
        }
        else
        {
            index = UnityEngine.Random.Range(0, levels.Count);
        }
        Instantiate(levels[index], transform);
        GameManager.Instance.curSubLevel = index;
    }
    void Start()
    {
    }

    
}
