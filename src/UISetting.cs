using DG.Tweening;
using MiniFramework;
using UnityEngine;
using UnityEngine.UI;

public class UISetting : UIPanel
{
	public Toggle volume;

	public Toggle shake;

	private Button btOpen;

	private bool isOpen;

	/// <summary>
	/// Shrinks the menu back to the collapsed 120 height. isOpen changes only when a tween ends, so
	/// clicks during a tween do nothing.
	/// </summary>
	public override void Close()
	{
		if (isOpen)
		{
			transform.GetComponent<RectTransform>().DOSizeDelta(new Vector2(116f, 120f), 0.2f).OnComplete(delegate
			{
				isOpen = false;
			});
		}
	}

	public override void Open()
	{
		if (!isOpen)
		{
			transform.GetComponent<RectTransform>().DOSizeDelta(new Vector2(116f, 361f), 0.2f).OnComplete(delegate
			{
				isOpen = true;
			});
		}
	}

	public override void Refresh()
	{
	}

	private void Start()
	{
		btOpen = GetComponentInChildren<Button>();
		// Open and Close are both called on click. Only the one matching the current isOpen starts,
		// so the click toggles the menu.
		btOpen.onClick.AddListener(delegate
		{
			Open();
			Close();
		});
		volume.onValueChanged.AddListener(delegate(bool value)
		{
			if (value)
			{
				MonoSingleton<AudioManager>.Instance.SetTotalVolume(1f);
			}
			else
			{
				MonoSingleton<AudioManager>.Instance.SetTotalVolume(0f);
			}
		});
		shake.onValueChanged.AddListener(delegate(bool value)
		{
			if (value)
			{
				MonoSingleton<AudioManager>.Instance.SetShake(1);
			}
			else
			{
				MonoSingleton<AudioManager>.Instance.SetShake(0);
			}
		});
		// Listeners are attached before the initial state is set, so setting it may also write the
		// same value back to AudioManager.
		volume.isOn = MonoSingleton<AudioManager>.Instance.totalVolume == 1f;
		shake.isOn = MonoSingleton<AudioManager>.Instance.isShake == 1;
	}
}
