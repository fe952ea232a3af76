/*
 * Each frame casts a ray from this object toward the player on the Wall layer. It fades the wall
 * that is hit to half alpha, and rewinds the fade when the view clears or moves to another wall.
 */
using DG.Tweening;
using UnityEngine;

public class CameraRayCheck : MonoBehaviour
{
    private int wallMask;
    private Tweener doFade;
    private bool isFade;
    private Player target;
    private Transform wall;
    void Start ()
    {
        wallMask = LayerMask.GetMask("Wall");
        target = FindObjectOfType<Player>();
    }
	void Update ()
    {
        if (target==null)
        {
            target = FindObjectOfType<Player>();
            return;
        }
        RaycastHit hit;
        // The ray is capped at 100 units, so walls farther away are ignored.
        if (Physics.Raycast(transform.position, target.transform.position- transform.position,out hit, 100,wallMask))
        {
            if (hit.transform != wall)
            {
                if (wall != null)
                {
                    // Copied to a local so the old wall's tween is killed after it rewinds, even
                    // once doFade holds the new one.
                    Tweener old = doFade;
                    old.OnRewind(() => old.Kill());
                    doFade.PlayBackwards();
                }
                var wallRenderer = hit.transform.GetComponent<MeshRenderer>();

                doFade = wallRenderer.material.DOFade(0.5f, 0.5f);
                // Kept alive so PlayForward and PlayBackwards can reuse the same tween.
                doFade.SetAutoKill(false);
                wall = hit.transform;
            }
            else
            {
                doFade.PlayForward();
            }
        }
        else if (wall != null)
        {
            doFade.PlayBackwards();
        }

    }
}
