/*
 * Collectible item that pops into view, flashes on the "ItemTip" event and, once picked up, flies
 * into the player. PickUp spawns the floating score text and tweens the item upward and smaller.
 * When that tween completes it sets end, which lets FixedUpdate pull the item to the player,
 * credit the score and destroy it.
 */
using UnityEngine;
using DG.Tweening;
using MiniFramework;

[RequireComponent(typeof(BoxCollider))]
public class Item : MonoBehaviour
{
    public ItemAtr itemAtr;
    private bool end;
    private Transform target;
    private Vector3 scale;
    private BoxCollider boxCollider;
    private void Start()
    {
        MeshRenderer[] meshRenderer = GetComponentsInChildren<MeshRenderer>();
        for (int i = 0; i < meshRenderer.Length; i++)
        {
            meshRenderer[i].shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
            meshRenderer[i].receiveShadows = false;
        }
        gameObject.tag = "Item";
        scale = transform.localScale;
        transform.localScale = Vector3.zero;
        // Starts at scale zero. After a random 0.65 to 1 s delay it overshoots to 1.3 times its
        // size in 0.2 s, then settles back in 0.1 s.
        transform.DOScale(scale* 1.3f, 0.2f).SetDelay(UnityEngine.Random.Range(0.65f, 1)).OnComplete(() =>
         {
             transform.DOScale(scale, 0.1f);
         });
        Singleton<EventManager>.Instance.Regist("ItemTip", HighLight);
        boxCollider = GetComponent<BoxCollider>();
        boxCollider.isTrigger = true;
        if (itemAtr.score==0)
        {
            Debug.LogError("null");
        }
    }

    private void HighLight(object[] data)
    {
        // Adds the flashing highlighter only once, however often the tip event fires.
        if(gameObject.GetComponent<HighlighterFlashing>()==null)
        {
            gameObject.AddComponent<HighlighterFlashing>();
        }
    }

    private void FixedUpdate()
    {
        if (end)
        {
            // Moves at most 0.3 units per physics step. MoveTowards lands exactly on the target
            // once closer than that, so the equality check below is eventually met.
            transform.position = Vector3.MoveTowards(transform.position, target.position, 0.3f);
            if (target.position == transform.position)
            {
                Singleton<EventManager>.Instance.Dispatch("AddScore", itemAtr.score);
                target.GetComponent<Player>().backpack.PickUpAnim();
                Destroy(gameObject);
                end = false;
            }
        }
    }

    public void PickUp(Transform target,GameObject uiText,GameObject uiText2,AudioClip clip)
    {
        boxCollider.enabled = false;
        GameObject go;
        // Scores of 10 or more use the second floating-text prefab.
        if (itemAtr.score>=10)
        {
            go = Instantiate(uiText2, transform.position + Vector3.up, uiText2.transform.rotation);
        }
        else
        {
            go = Instantiate(uiText, transform.position + Vector3.up, uiText.transform.rotation);
        }
        go.GetComponentInChildren<UIText>().value = itemAtr.score;
        go.GetComponentInChildren<UnityEngine.UI.Text>().text = "+" + itemAtr.score;
        this.target = target;
        transform.DOMoveY(transform.position.y + 3, 0.25f).OnComplete(()=> 
        {
            end = true;
        });
        transform.DORotate(new Vector3(0, 180, 0), 0.25f,RotateMode.LocalAxisAdd);
        transform.DOScale(Vector3.one * 0.2f, 0.25f);
    }

    private void OnDisable() 
    {
        Singleton<EventManager>.Instance.UnRegist("ItemTip", HighLight);
    }
}
