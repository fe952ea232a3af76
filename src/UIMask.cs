/*
 * Full-screen black overlay for scene transitions: on every scene load it turns opaque and, after
 * a 0.15 s delay, fades its alpha linearly to zero over duration seconds, then deactivates itself.
 * Awake caches the Image before Start and Open set its color.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using MiniFramework;
using UnityEngine.SceneManagement;

public class UIMask : UIPanel
{
    private Image image;
    public float duration = 1;

    private void Awake()
    {
        image = transform.GetComponent<Image>();
    }

    private void Start()
    {
        SceneManager.sceneLoaded += OnSceneLoad;

        image.color = new Color(0, 0, 0, 1);
    }

    private void OnDestroy()
    {
        // Removes the handler from the static sceneLoaded event so it is not called on a destroyed
        // mask.
        SceneManager.sceneLoaded -= OnSceneLoad;
    }

    private void OnSceneLoad(Scene scene, LoadSceneMode mode)
    {
        // The object is reactivated first because the mask deactivates itself at the end of each
        // fade.
        gameObject.SetActive(true);

        image.color = new Color(0, 0, 0, 1);
        image.DOFade(0, duration).OnComplete(
          () =>
          {
              gameObject.SetActive(false);
          }).SetEase(Ease.Linear).SetDelay(0.15f);
    }
    public override void Close()
    {
        gameObject.SetActive(false);
    }

    public override void Open()
    {
        gameObject.SetActive(true);

        image.color = new Color(0, 0, 0, 1);
    }

    public override void Refresh()
    {
    }
}
