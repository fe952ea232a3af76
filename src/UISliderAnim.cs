/*
 * On each enable, fills the slider from 0 to the player's saved score over duration seconds with
 * linear easing, writing each step into txtNum.
 */
using DG.Tweening;
using MiniFramework;
using UnityEngine;
using UnityEngine.UI;

public class UISliderAnim : MonoBehaviour
{
	public long Num;

	public float duration = 2f;

	public Text txtNum;

	private Slider slider;

	private void OnEnable()
	{
		Num = MonoSingleton<GameManager>.Instance.playerData.score;
		slider = GetComponent<Slider>();
		slider.maxValue = Num;
		slider.value = 0f;
		// The start value is read from slider.value, which was set to 0 just above.
		DOTween.To(() => (int)slider.value, delegate(long value)
		{
			txtNum.text = value.ToString();
			slider.value = value;
		}, Num, duration).SetEase(Ease.Linear);
	}
}
