/*
 * While enabled, rocks the object about z, yoyoing between its start rotation and 180×Speed
 * degrees every 2 s; disable kills the tween.
 */
using DG.Tweening;
using UnityEngine;

public class UIQuanAnim : MonoBehaviour
{
	public float Speed = 1f;

	private Tweener tweener;

	private void Start()
	{
	}

	private void OnEnable()
	{
		tweener = transform.DOLocalRotate(new Vector3(0f, 0f, 180f * Speed), 2f).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);
	}

	private void OnDisable()
	{
		tweener.Kill();
	}
}
