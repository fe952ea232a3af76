/*
 * A three-page carousel for skins, with pages 850 units apart, arrow buttons, page-indicator
 * toggles and swipe input. Each enable jumps to the page holding the player's skin. Right steps to
 * the previous page and Left to the next, tweening all three pages 850 units over 0.5 s. isDrag
 * refuses further steps until the tween ends. A drag calls Right or Left on every pointer move, by
 * its direction from where the drag began.
 */
using DG.Tweening;
using MiniFramework;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UISkinAnim : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
	public List<GameObject> Pages = new List<GameObject>();

	public List<Toggle> toggles = new List<Toggle>();

	public int curPage = 0;

	public Button btLeft;

	public Button btRight;

	private Vector2 startPos;

	/// <summary>
	/// Set when a step starts and cleared by the OnComplete of one page tween.
	/// </summary>
	private bool isDrag;

	private bool isCanDrag;

	private void Start()
	{
		btRight.onClick.AddListener(delegate
		{
			Right();
		});
		btLeft.onClick.AddListener(delegate
		{
			Left();
		});
	}

	private void OnEnable()
	{
		Init();
	}

	public void OnBeginDrag(PointerEventData eventData)
	{
		startPos = eventData.position;
	}

	/// <summary>
	/// Only the first move of a drag steps while the 0.5 s tween runs. A drag still held after the
	/// tween ends can step again.
	/// </summary>
	public void OnDrag(PointerEventData eventData)
	{
		if (eventData.position.x > startPos.x)
		{
			Right();
		}
		if (eventData.position.x < startPos.x)
		{
			Left();
		}
	}

	public void OnEndDrag(PointerEventData eventData)
	{
	}

	private void Init()
	{
		// Skin IDs 0 to 8 map to page 0, 9 to 17 to page 1, and the rest to page 2. E.g. skinID 12
		// centres page 1, with page 0 at -850 and page 2 at 850. Positions are set directly,
		// without a tween.
		if (MonoSingleton<GameManager>.Instance.playerData.skinID < 9)
		{
			Pages[0].transform.localPosition = new Vector3(0f, 109f, 0f);
			Pages[1].transform.localPosition = new Vector3(850f, 109f, 0f);
			Pages[2].transform.localPosition = new Vector3(1700f, 109f, 0f);
			curPage = 0;
			toggles[0].isOn = true;
			toggles[1].isOn = false;
			toggles[2].isOn = false;
		}
		else if (MonoSingleton<GameManager>.Instance.playerData.skinID < 18)
		{
			Pages[0].transform.localPosition = new Vector3(-850f, 109f, 0f);
			Pages[1].transform.localPosition = new Vector3(0f, 109f, 0f);
			Pages[2].transform.localPosition = new Vector3(850f, 109f, 0f);
			curPage = 1;
			toggles[0].isOn = false;
			toggles[1].isOn = true;
			toggles[2].isOn = false;
		}
		else
		{
			Pages[0].transform.localPosition = new Vector3(-1700f, 109f, 0f);
			Pages[1].transform.localPosition = new Vector3(-850f, 109f, 0f);
			Pages[2].transform.localPosition = new Vector3(0f, 109f, 0f);
			curPage = 2;
			toggles[0].isOn = false;
			toggles[1].isOn = false;
			toggles[2].isOn = true;
		}
		// Left advances, so page 0 shows only btLeft and page 2 shows only btRight.
		if (curPage == 0)
		{
			btLeft.gameObject.SetActive(true);
			btRight.gameObject.SetActive(false);
		}
		else if (curPage == 2)
		{
			btLeft.gameObject.SetActive(false);
			btRight.gameObject.SetActive(true);
		}
		else
		{
			btLeft.gameObject.SetActive(true);
			btRight.gameObject.SetActive(true);
		}
	}

	private void Right()
	{
		// Refused on page 0 or while a tween runs.
		if (curPage != 0 && !isDrag)
		{
			Debug.Log("右滑");
			isDrag = true;
			if (curPage == 2)
			{
				Pages[2].transform.DOLocalMoveX(850f, 0.5f).SetEase(Ease.Linear);
				// The OnComplete sits on the page being centred. All three tweens share the 0.5 s
				// duration, so it ends with the others.
				Pages[1].transform.DOLocalMoveX(0f, 0.5f).SetEase(Ease.Linear).OnComplete(delegate
				{
					isDrag = false;
				});
				Pages[0].transform.DOLocalMoveX(-850f, 0.5f).SetEase(Ease.Linear);
			}
			if (curPage == 1)
			{
				Pages[2].transform.DOLocalMoveX(1700f, 0.5f).SetEase(Ease.Linear);
				Pages[1].transform.DOLocalMoveX(850f, 0.5f).SetEase(Ease.Linear);
				Pages[0].transform.DOLocalMoveX(0f, 0.5f).SetEase(Ease.Linear).OnComplete(delegate
				{
					isDrag = false;
				});
			}
			// curPage changes at once, not when the tween ends, so the buttons and toggle update
			// straight away.
			curPage--;
			if (curPage == 0)
			{
				btLeft.gameObject.SetActive(true);
				btRight.gameObject.SetActive(false);
			}
			else
			{
				btLeft.gameObject.SetActive(true);
				btRight.gameObject.SetActive(true);
			}
			toggles[curPage].isOn = true;
		}
	}

	private void Left()
	{
		// Refused on page 2 or while a tween runs.
		if (curPage != 2 && !isDrag)
		{
			Debug.Log("左滑");
			isDrag = true;
			if (curPage == 0)
			{
				// E.g. from page 0 the pages move to -850, 0 and 850, centring page 1.
				Pages[0].transform.DOLocalMoveX(-850f, 0.5f).SetEase(Ease.Linear);
				Pages[1].transform.DOLocalMoveX(0f, 0.5f).SetEase(Ease.Linear);
				Pages[2].transform.DOLocalMoveX(850f, 0.5f).SetEase(Ease.Linear).OnComplete(delegate
				{
					isDrag = false;
				});
			}
			if (curPage == 1)
			{
				Pages[0].transform.DOLocalMoveX(-1700f, 0.5f).SetEase(Ease.Linear);
				Pages[1].transform.DOLocalMoveX(-850f, 0.5f).SetEase(Ease.Linear);
				Pages[2].transform.DOLocalMoveX(0f, 0.5f).SetEase(Ease.Linear).OnComplete(delegate
				{
					isDrag = false;
				});
			}
			curPage++;
			if (curPage == 2)
			{
				btLeft.gameObject.SetActive(false);
				btRight.gameObject.SetActive(true);
			}
			else
			{
				btLeft.gameObject.SetActive(true);
				btRight.gameObject.SetActive(true);
			}
			toggles[curPage].isOn = true;
		}
	}
}
