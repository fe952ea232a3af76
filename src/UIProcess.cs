/*
 * Level progress panel with a level-number title, a slider counting collected items, three star
 * toggles and three game-handle toggles. Open runs Refresh, which clears the stars, sets the
 * slider range to the number of Item objects found and redraws the handles. Each "AddScore"
 * advances the slider by one and may light stars and set success. Each "AddGameHandle" adds a
 * handle this level. The panel hides on every scene load.
 */
using MiniFramework;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UIProcess : UIPanel
{
	public Text txtTitle;

	public Slider sliderProcess;

	public List<Toggle> stars = new List<Toggle>();

	public GameObject gameHandle;

	public bool success;

	public int curGetGameHandle;

	private void OnDisable()
	{
		// Handles picked up count only while the panel is shown and reset when it hides.
		curGetGameHandle = 0;
	}

	private void OnEnable()
	{
	}

	private void Start()
	{
		Singleton<EventManager>.Instance.Regist("AddScore", AddScore);
		Singleton<EventManager>.Instance.Regist("AddGameHandle", AddGameHandle);
		sliderProcess.onValueChanged.AddListener(delegate(float value)
		{
			// Changes made while the panel is inactive are ignored. Open runs Refresh before
			// activating, so its reset is not scored.
			if (gameObject.activeSelf)
			{
				// Ratios of 0.6, 0.8 and 1 light one, two or three stars; e.g. 8 of 10 items gives
				// 0.8, lighting stars 0 and 1. Stars only turn off in Refresh.
				if (value / sliderProcess.maxValue >= 1f)
				{
					stars[2].isOn = true;
					stars[1].isOn = true;
					stars[0].isOn = true;
					success = true;
				}
				else if (value / sliderProcess.maxValue >= 0.8f)
				{
					stars[1].isOn = true;
					stars[0].isOn = true;
					success = true;
				}
				else if (value / sliderProcess.maxValue >= 0.6f)
				{
					stars[0].isOn = true;
					success = true;
				}
				// At 90% or more, "ItemTip" is dispatched again on each later value change.
				if (value / sliderProcess.maxValue >= 0.9f)
				{
					Singleton<EventManager>.Instance.Dispatch("ItemTip", null);
				}
			}
		});
		SceneManager.sceneLoaded += OnSceneLoad;
	}

	private void OnDestroy()
	{
		SceneManager.sceneLoaded -= OnSceneLoad;
	}

	private void OnSceneLoad(Scene scene, LoadSceneMode mode)
	{
		Close();
	}

	private void AddScore(object[] data)
	{
		sliderProcess.value++;
	}

	private void AddGameHandle(object[] data)
	{
		curGetGameHandle++;
		GameHandleInit();
	}

	private void ProcessInit()
	{
		Item[] items = Object.FindObjectsOfType<Item>();
		int itemCount = 0;
		foreach (Item item in items)
		{
			itemCount++;
		}
		sliderProcess.minValue = 0f;
		// The maximum equals the item count, so each AddScore step is one item.
		sliderProcess.maxValue = itemCount;
		sliderProcess.value = 0f;
	}

	private void GameHandleInit()
	{
		gameHandle.SetActive(true);
		// Saved handles plus those picked up this level; e.g. 1 saved and 1 picked gives 2,
		// lighting toggles 0 and 1. Counts of 3 or more light all three.
		int handleCount = MonoSingleton<GameManager>.Instance.playerData.gameHandle + curGetGameHandle;
		for (int i = 0; i < 3; i++)
		{
			if (handleCount > i)
			{
				gameHandle.transform.GetChild(i).GetComponent<Toggle>().isOn = true;
			}
			else
			{
				gameHandle.transform.GetChild(i).GetComponent<Toggle>().isOn = false;
			}
		}
	}

	public override void Close()
	{
		gameObject.SetActive(false);
	}

	public override void Open()
	{
		Refresh();
		gameObject.SetActive(true);
	}

	public override void Refresh()
	{
		txtTitle.text = "第 " + MonoSingleton<GameManager>.Instance.playerData.curSceneLevel + " 关";
		for (int i = 0; i < stars.Count; i++)
		{
			stars[i].isOn = false;
		}
		ProcessInit();
		GameHandleInit();
		success = false;
	}
}
