using DG.Tweening;
using UnityEngine;

public class UITitleAnim : MonoBehaviour
{
	private void OnEnable()
	{
		// Slides in from x = -1100 to centre each time the title is enabled.
		base.transform.localPosition = new Vector3(-1100f, base.transform.localPosition.y, 0f);
		base.transform.DOLocalMoveX(0f, 0.3f).SetEase(Ease.Linear);
	}
}
