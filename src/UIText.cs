/*
 * A popup that scales in over 0.3 s, holds 0.3 s, shrinks away over 0.3 s and then destroys
 * itself. The peak scale is value/10 clamped to 0.7–1.5; e.g. 5 gives 0.7, 12 gives 1.2, 20 gives
 * 1.5.
 */
using DG.Tweening;
using UnityEngine;

public class UIText : MonoBehaviour
{
	public int value;

	private void Start()
	{
		Sequence sequence = DOTween.Sequence();
		float scale = Mathf.Clamp(value / 10f, 0.7f, 1.5f);
		transform.localScale = Vector3.zero;
		sequence.Append(transform.DOScale(scale, 0.3f));
		sequence.Append(transform.DOScale(0f, 0.3f).SetDelay(0.3f));
		sequence.Play().OnComplete(delegate
		{
			Object.Destroy(gameObject);
		});
	}
}
