/*
 * Shakes on enable, then each frame points its forward opposite the main camera's forward.
 */
using UnityEngine;
using DG.Tweening;

public class Warning : MonoBehaviour
{
    private Transform camera;
    void OnEnable()
    {
        transform.DOShakeScale(0.3f, 0.5f, 10, 90, true);
        camera = Camera.main.transform;
    }
    void Update()
    {
        transform.forward = -camera.forward;
    }
}
