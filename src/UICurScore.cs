/*
 * Shows the running score for the current level and hides on every scene load. Each enable resets
 * it to zero. Each "AddScore" event adds its first argument, counts the text up to the new total
 * over 0.5 s and pulses the panel down to 0.8 scale and back.
 */
using DG.Tweening;
using MiniFramework;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UICurScore : UIPanel
{
	private Text txtScore;

	public int curScore;

	private void Awake()
	{
		txtScore = GetComponentInChildren<Text>();
	}

	private void OnEnable()
	{
		curScore = 0;
		txtScore.text = 0 + string.Empty;
	}

	private void Start()
	{
		Singleton<EventManager>.Instance.Regist("AddScore", AddScore);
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
		// The pre-add total is the count-up start; e.g. 10 plus 5 counts 10 to 15.
		int animScore = curScore;
		// The event's first argument must be a boxed int, or the cast throws.
		curScore += (int)data[0];
		DOTween.To(() => animScore, delegate(int setValue)
		{
			txtScore.text = setValue + string.Empty;
		}, curScore, 0.5f);
		transform.DOScale(0.8f, 0.1f).OnComplete(delegate
		{
			transform.DOScale(1f, 0.1f);
		});
	}

	public override void Close()
	{
		gameObject.SetActive(false);
	}

	public override void Open()
	{
		gameObject.SetActive(true);
	}

	public override void Refresh()
	{
	}
}
