/*
 * On each enable, after delay seconds, this scales the object from zero to 1.1 in 0.2 s, settles
 * it to 1 in 0.1 s, then invokes callback.
 */
using DG.Tweening;
using UnityEngine;

public class UIButtonAnim : MonoBehaviour
{
	public float delay;

	public System.Action callback;

	private void OnEnable()
	{
		transform.localScale = Vector3.zero;
		transform.DOScale(Vector3.one * 1.1f, 0.2f).SetDelay(delay)
			.OnComplete(delegate
			{
				transform.DOScale(Vector3.one, 0.1f).OnComplete(delegate
				{
					callback();
				});
			});
	}

}
