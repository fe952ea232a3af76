/*
 * Pulses the scale to scale and back each second while enabled. The tween is created paused and
 * kept. If a UIButtonAnim is present, the pulse starts when that component invokes its callback;
 * otherwise it starts at once. Disabling pauses it.
 */
using UnityEngine;
using DG.Tweening;

public class UIBreath : MonoBehaviour
{
    private Tweener tweener;
    public float scale = 1.2f;
    private void OnEnable()
    {
        if (tweener == null)
        {
            tweener = transform.DOScale(scale, 1).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);
            tweener.SetAutoKill(false);
            tweener.Pause();
        }
        UIButtonAnim anim = GetComponent<UIButtonAnim>();
        if (anim != null)
        {
            anim.callback = () => 
            {
                tweener.Play();
            };
        }
        else
        {
            tweener.Play();
        }
    }
    private void OnDisable()
    {
        if (tweener != null)
        {
            tweener.Pause();
        }
    }
}
