/*
 * Activates each unlocked car model, picking the child by car ID and shifting it 2 units along
 * local X per list position.
 */
using UnityEngine;
using DG.Tweening;
using MiniFramework;

public class Carport : MonoBehaviour
{
    void Start ()
    {
        ShowCar();
	}
    /// <summary>
    /// 显示汽车
    /// </summary>
    void ShowCar()
    {
        for (int i = 0; i < MonoSingleton<GameManager>.Instance.playerData.unlockedCarID.Count; i++)
        {
            //下标
            int id = MonoSingleton<GameManager>.Instance.playerData.unlockedCarID[i];
            var tr = transform.GetChild(id);
            // For example, the third unlocked car (i=2) moves 4 units.
            tr.localPosition +=new Vector3(2*i,0,0);
            tr.gameObject.SetActive(true);
        }
    }
}
