/*
 * Each enable plays a quick pop: scale to 1.2 in 0.15 s, then back to 1 in 0.15 s. The first tween
 * is kept and restarted rather than rebuilt.
 */
using UnityEngine;
using DG.Tweening;

public class UIBackpackAnim : MonoBehaviour
{
    private Tweener tweener;
    private void OnEnable()
    {
        if (tweener == null)
        {
            tweener = transform.DOScale(1.2f, 0.15f).OnComplete(() =>
            {
                transform.DOScale(1f, 0.15f);
            });
            tweener.SetAutoKill(false);
        }
        else
        {
            tweener.Restart();
        }
    }
}
