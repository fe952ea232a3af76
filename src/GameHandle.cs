/*
 * Collectible that spins its second child and bobs 0.2 units up and down forever. Player's trigger
 * calls PickUp, which disables the collider so it cannot be taken twice, dispatches
 * "AddGameHandle" and destroys the object.
 */
using UnityEngine;
using DG.Tweening;
using MiniFramework;

[RequireComponent(typeof(BoxCollider))]
public class GameHandle : MonoBehaviour
{
    private BoxCollider boxCollider;
    private void Start()
    {
        gameObject.tag = "GameHandle";
        boxCollider = GetComponent<BoxCollider>();
        boxCollider.isTrigger = true;
        transform.GetChild(1).DORotate(Vector3.up * 360, 2, RotateMode.LocalAxisAdd).SetLoops(-1).SetEase(Ease.Linear);
        transform.DOLocalMoveY(transform.localPosition.y+0.2f, 2,false).SetLoops(-1,LoopType.Yoyo);
        transform.GetComponentInChildren<MeshRenderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
    }

    public void PickUp()
    {
        boxCollider.enabled = false;
        Singleton<EventManager>.Instance.Dispatch("AddGameHandle", null);
        Destroy(gameObject);
    }
}
