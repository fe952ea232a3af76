/*
 * A tutorial overlay that reappears on each scene load and plays audioClip as music. While it is
 * shown, a hand icon loops 150 units along x each second. The first joystick drag calls Close,
 * which stops the hand, hides the four menu-side buttons and opens the level progress and
 * current-score panels.
 */
using DG.Tweening;
using MiniFramework;
using UnityEngine;
using UnityEngine.SceneManagement;

public class UIGuide : UIPanel
{
	public AudioClip audioClip;

	public Transform hand;

	private UIJoystick joystick;

	private Tweener tweener;

	private void Start()
	{
		SceneManager.sceneLoaded += OnSceneLoad;
	}

	private void OnDestroy()
	{
		SceneManager.sceneLoaded -= OnSceneLoad;
	}

	private void OnSceneLoad(Scene scene, LoadSceneMode mode)
	{
		gameObject.SetActive(true);
		MonoSingleton<AudioManager>.Instance.PlayMusic(audioClip);
	}

	private void OnEnable()
	{
		if (joystick == null)
		{
			joystick = MonoSingleton<UIManager>.Instance.GetPanel<UIJoystick>();
		}
		// Added on each enable and removed in Close, so each showing holds one handler.
		joystick.OnBeginDragHandler += Close;
		if (tweener == null)
		{
			// SetAutoKill(false) keeps the looping tween alive after Pause, so later enables
			// Restart it instead of building another.
			tweener = hand.DOLocalMoveX(150f, 1f).SetEase(Ease.Linear).SetLoops(-1, LoopType.Restart)
				.SetAutoKill(false);
		}
		else
		{
			tweener.Restart();
		}
	}

	public override void Open()
	{
		gameObject.SetActive(true);
	}

	public override void Close()
	{
		tweener.Pause();
		joystick.OnBeginDragHandler -= Close;
		gameObject.SetActive(false);
		MonoSingleton<UIManager>.Instance.Close<UITotalScore>();
		MonoSingleton<UIManager>.Instance.Close<UISkin>();
		MonoSingleton<UIManager>.Instance.Close<UICar>();
		MonoSingleton<UIManager>.Instance.Close<UIBackpack>();
		MonoSingleton<UIManager>.Instance.Open<UIProcess>();
		MonoSingleton<UIManager>.Instance.Open<UICurScore>();
	}

	public override void Refresh()
	{
	}
}
