/*
 * Offers the next backpack in return for a reward video: OnEnable shows only the preview for the
 * next ID, and a completed video raises the bonus by 0.1, unlocks that ID, selects it and
 * dispatches NewBackpack before closing. The next ID is derived from how many backpacks are
 * unlocked.
 */
using UnityEngine;
using MiniFramework;
using UnityEngine.UI;

public class UIBackpackReward : UIPanel
{
    public Button btGet;
    public Button btNo;

    public Transform BackpackContent;

    public override void Close()
    {
        gameObject.SetActive(false);
    }

    public override void Open()
    {
        gameObject.SetActive(true);
    }

    private void OnEnable()
    {
        for (int i = 0; i < BackpackContent.childCount; i++)
        {
            // With n backpacks unlocked, curMaxBackpackSkin returns n-1 and the preview at index n
            // is shown; e.g. with {0,1} unlocked, child 2 is shown.
            if (i == curMaxBackpackSkin() + 1)
            {
                BackpackContent.GetChild(i).gameObject.SetActive(true);
            }
            else
            {
                BackpackContent.GetChild(i).gameObject.SetActive(false);
            }
        }
    }

    public override void Refresh()
    {
    }

    /// <summary>
    /// Relies on unlocked IDs running from 0 to n-1 in sequence, so the count minus one is the
    /// highest ID and the count itself is the next one.
    /// </summary>
    private int curMaxBackpackSkin()
    {
        return GameManager.Instance.playerData.unlockedBackpackID.Count - 1;
    }

    private void Start()
    {
        btGet.onClick.AddListener(() =>
        {
            Ads.Instance.ShowAllRewardVideo(VideoReward);
        });

        btNo.onClick.AddListener(() =>
        {
            Close();
        });
    }

    public void VideoReward()
    {
        //广告看的次数减少3次
        int times = GameManager.Instance.playerData.showVideo - 3;
        // showVideo is the counter UIFailPanel uses to trigger a full-screen ad at 5; e.g. 4
        // becomes 1, and 2 becomes 0.
        GameManager.Instance.playerData.showVideo = Mathf.Clamp(times, 0, 5);

        //背包增加加成
        GameManager.Instance.playerData.curBackpackAddReward += 0.1f;

        //解锁下一个背包，背包改成新背包
        int backpackID = curMaxBackpackSkin() + 1;
        GameManager.Instance.playerData.unlockedBackpackID.Add(backpackID);
        GameManager.Instance.playerData.backpackID = backpackID;
        EventManager.Instance.Dispatch("NewBackpack", null);
        Close();
    }
}
