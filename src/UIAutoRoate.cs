/*
 * Spins the object one full turn about local up every 4 s while enabled. The looping tween is
 * built once without auto-kill, restarted on later enables and paused on disable.
 */
using UnityEngine;
using DG.Tweening;

public class UIAutoRoate : MonoBehaviour
{
    private Tweener tweener;
    // Start is called before the first frame update
    void Start()
    {
        
    }
    private void OnEnable()
    {
        if (tweener == null)
        {
            tweener = transform.DOLocalRotate(Vector3.up * 360, 4, RotateMode.LocalAxisAdd).SetEase(Ease.Linear).SetLoops(-1);
            tweener.SetAutoKill(false);
        }
        else
        {
            tweener.Restart();
        }
    }
    private void OnDisable()
    {
        tweener.Pause();
    }
}
