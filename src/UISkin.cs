using MiniFramework;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// A side button that slides in and out through the UIHide on the same object. A click opens
/// UISkinPanel and closes the total-score, skin, car and backpack buttons. A "NewSkin" event lights
/// the effect and new-item icon, and the next click turns them off again. Each scene load calls
/// Open, so it slides back in.
/// </summary>
public class UISkin : UIPanel
{
	private UIHide uIHide;

	private Button button;

	public GameObject effect;

	public GameObject newIcon;

	public override void Close()
	{
		uIHide.Hide();
	}

	public override void Open()
	{
		uIHide.Show();
	}

	public override void Refresh()
	{
	}

	private void Start()
	{
		// Open and Close use uIHide, so calling them before Start has run leaves it unset.
		uIHide = GetComponent<UIHide>();
		button = GetComponent<Button>();
		button.onClick.AddListener(delegate
		{
			MonoSingleton<UIManager>.Instance.Open<UISkinPanel>();
			MonoSingleton<UIManager>.Instance.Close<UITotalScore>();
			MonoSingleton<UIManager>.Instance.Close<UISkin>();
			MonoSingleton<UIManager>.Instance.Close<UICar>();
			MonoSingleton<UIManager>.Instance.Close<UIBackpack>();
			effect.SetActive(false);
			newIcon.SetActive(false);
		});
		SceneManager.sceneLoaded += OnSceneLoad;
		Singleton<EventManager>.Instance.Regist("NewSkin", delegate
		{
			effect.SetActive(true);
			newIcon.SetActive(true);
		});
	}

	private void OnDestroy()
	{
		SceneManager.sceneLoaded -= OnSceneLoad;
	}

	private void OnSceneLoad(Scene scene, LoadSceneMode mode)
	{
		Open();
	}
}
