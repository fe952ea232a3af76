/*
 * Shows the car model that matches the saved car index and refreshes it on ChangeCar events. When
 * the player collides, the car removes the player or marks them failed, depending on the progress
 * panel's success flag. It then plays a sound, shakes, drives off along local X and ends the game.
 */
using UnityEngine;
using DG.Tweening;
using MiniFramework;

[RequireComponent(typeof(BoxCollider))]
public class Car : MonoBehaviour
{
    public float speed = 30;
    public AudioClip audioClip;
    public Vector3 targetPos;
    static TweenCallback ok;
    private System.Action<object[]> onChangeCar;
	void Start ()
    {
        SkinInit();
        // Stored in a field so OnDestroy can unregister the same delegate instance.
        onChangeCar = (data) => { SkinInit(); };
        Singleton<EventManager>.Instance.Regist("ChangeCar", onChangeCar);
    }
    private void OnDestroy()
    {
        Singleton<EventManager>.Instance.UnRegist("ChangeCar", onChangeCar);
    }
    private void Update()
    {
    }
    /// <summary>
    /// 显示汽车
    /// </summary>
    void SkinInit()
    {
        // If carID is outside the child range, every child is hidden.
        for (int i = 0; i < transform.childCount; i++)
        {
            if (i==MonoSingleton<GameManager>.Instance.playerData.carID)
            {
                transform.GetChild(i).gameObject.SetActive(true);
            }
            else
            {
                transform.GetChild(i).gameObject.SetActive(false);
            }
        }
    }
    private void OnCollisionEnter(Collision other)
    {
        if (other.transform.tag=="Player")
        {
            Player player = other.transform.GetComponent<Player>();
            // A failed player's repeated collisions do not restart the sequence.
            if (player.failed)
            {
                return;
            }
            Singleton<EventManager>.Instance.Dispatch("GetOn", null);
            if (MonoSingleton<UIManager>.Instance.GetPanel<UIProcess>().success)
            {
                Destroy(other.gameObject);
            }
            else
            {
                player.Idle();
                player.failed = true;
            }
            
            MonoSingleton<AudioManager>.Instance.PlaySound(audioClip, false);
            transform.DOShakeScale(0.5f, 0.2f, 10, 90, true).OnComplete(() =>
            {
                // With SetSpeedBased, speed is units per second, not a duration.
                transform.DOLocalMoveX(20, speed).SetSpeedBased().SetEase(Ease.InCubic).OnComplete(() =>
                {
                    MonoSingleton<GameManager>.Instance.GameEnd();
                });
            });
        }
    }
}
