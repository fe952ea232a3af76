/*
 * Loops the first child's slide to local X 270 over 0.5 s; each restart repeats the one-second
 * delay.
 */
using DG.Tweening;
using UnityEngine;

public class Flowing : MonoBehaviour
{
    private Tweener tweener;
    void Start ()
    {
        if (tweener==null)
        {
            tweener= transform.GetChild(0).DOLocalMoveX(270, 0.5f).SetEase(Ease.Linear).SetDelay(1).OnComplete(()=> { tweener.Restart(true); }).SetAutoKill(false);
        }
    }
}
