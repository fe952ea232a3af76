/*
 * Slides its object in and out along x. Hide moves it by xOffsetHide over 0.3 s and then
 * deactivates it. Show activates it, snaps it to xOffsetInit and slides it to the x recorded in
 * Start, or to 0 if isStartHide is set. Each call is ignored if the object is already in that
 * state.
 */
using DG.Tweening;
using UnityEngine;

public class UIHide : MonoBehaviour
{
	public float xOffsetHide;

	public float xOffsetInit;

	private float xOrigin;

	public bool isStartHide;

	private void Start()
	{
		xOrigin = transform.localPosition.x;
	}

	public void Hide()
	{
		if (gameObject.activeSelf)
		{
			transform.DOLocalMoveX(transform.localPosition.x + xOffsetHide, 0.3f).OnComplete(delegate
			{
				gameObject.SetActive(false);
			});
		}
	}

	public void Show()
	{
		if (!gameObject.activeSelf)
		{
			gameObject.SetActive(true);
			transform.localPosition = new Vector3(xOffsetInit, transform.localPosition.y, 0f);
			if (isStartHide)
			{
				xOrigin = 0f;
			}
			transform.DOLocalMoveX(xOrigin, 0.3f);
		}
	}
}
