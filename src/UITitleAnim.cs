/*
 * Each enable snaps the object to x = -1100 and slides it linearly to x = 0 over 0.3 s.
 */
using DG.Tweening;
using UnityEngine;

public class UITitleAnim : MonoBehaviour
{
	private void OnEnable()
	{
		transform.localPosition = new Vector3(-1100f, transform.localPosition.y, 0f);
		transform.DOLocalMoveX(0f, 0.3f).SetEase(Ease.Linear);
	}
}
