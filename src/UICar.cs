/*
 * A side button that slides in and out through the UIHide on the same object. A click opens
 * UICarPanel and closes the skin, car and backpack buttons but leaves UITotalScore alone. A
 * "NewCar" event lights the effect and new-item icon, and the next click turns them off again.
 */
using MiniFramework;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UICar : UIPanel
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
			MonoSingleton<UIManager>.Instance.Open<UICarPanel>();
			MonoSingleton<UIManager>.Instance.Close<UISkin>();
			MonoSingleton<UIManager>.Instance.Close<UICar>();
			MonoSingleton<UIManager>.Instance.Close<UIBackpack>();
			effect.SetActive(false);
			newIcon.SetActive(false);
		});
		// Slides back in on every scene load until the button is destroyed.
		SceneManager.sceneLoaded += OnSceneLoad;
		Singleton<EventManager>.Instance.Regist("NewCar", delegate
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
