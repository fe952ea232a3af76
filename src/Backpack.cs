/*
 * Plays the pickup sound and shakes the child model chosen by the saved backpack index, one shake
 * at a time.
 */
using DG.Tweening;
using UnityEngine;
using MiniFramework;

public class Backpack : MonoBehaviour
{
    private Tweener tweener;
    public Player player;
    public void PickUpAnim()
    {
        if (player == null)
        {
            player = transform.GetComponentInParent<Player>();
        }
        MonoSingleton<AudioManager>.Instance.PlaySound(player.pickUpClip, false);
        // Cleared on completion, so pickups during a shake only play the sound.
        if (tweener == null)
        {
            int id=MonoSingleton<GameManager>.Instance.playerData.backpackID;
            tweener = transform.GetChild(id).DOShakeScale(0.3f, 0.5f, 10, 90, true).OnComplete(()=>{ tweener = null; });
        }
        
    }
}
