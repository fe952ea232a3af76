/*
 * Spawns the player prefab at pos as a child of this object when the level wakes.
 */
using UnityEngine;

public class LevelInit : MonoBehaviour
{
    //场景预制件
    public GameObject player;
    //场景内数据
    public Vector3 pos;
    void Awake()
    {
        Instantiate(player,pos,Quaternion.identity,transform);
    }
}
