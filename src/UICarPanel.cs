/*
 * Car selection screen with two ways to progress: paying score for a random unlock among car IDs 0
 * to 8, or watching a video for score. Refresh derives both prices from the unlocked count and
 * syncs each toggle's look and interactability. The unlock path deducts score, runs a highlight
 * animation through RepeatAction over the locked cars, then records the car, selects it and
 * dispatches ChangeCar and NewCar. The video button is disabled once carVideoRewardTimes reaches
 * zero, and closing hides the panel through UIHide and reopens the main-screen panels.
 */
using System.Collections.Generic;
using UnityEngine;
using MiniFramework;
using UnityEngine.UI;

public class UICarPanel : UIPanel
{
    public Button btClose;
    public List<Toggle> cars = new List<Toggle>();
    public List<GameObject> effects = new List<GameObject>();

    public Button btRangeUnlock;
    public Button btVideo;
    /// <summary>
    /// Both prices are set only in Refresh, so clicks use the values from the last Refresh, which
    /// runs on enable and after each unlock.
    /// </summary>
    private int unlockNeedScore;
    private int videoScore;

    private void Start()
    {
        btClose.onClick.AddListener(() =>
        {
            Close();
        });

        foreach (var car in cars)
        {
            // The sibling index is captured per toggle and serves as the car ID.
            int id = car.transform.GetSiblingIndex();
            car.onValueChanged.AddListener((value) =>
            {
                if (value)
                {
                    GameManager.Instance.playerData.carID = id;
                    EventManager.Instance.Dispatch("ChangeCar", null);
                }
            });
        }

        btRangeUnlock.onClick.AddListener(() =>
        {
            // Requiring fewer than 9 unlocked cars guarantees at least one locked ID, so
            // RangeUnlock always has a candidate.
            if (GameManager.Instance.playerData.score >=  unlockNeedScore && GameManager.Instance.playerData.unlockedCarID.Count < 9)
            {
                // The button stays disabled until the animation's completion callback re-enables
                // it, so a second click during the roll cannot deduct score again.
                btRangeUnlock.interactable = false;

                GameManager.Instance.playerData.score = GameManager.Instance.playerData.score - unlockNeedScore;
                RangeUnlock();
            }
        });

        btVideo.onClick.AddListener(() =>
        {
            Ads.Instance.ShowAllRewardVideo(VideoReward);
        });

        // This check runs once in Start; after that, VideoReward disables the button when the
        // count runs out.
        if (GameManager.Instance.playerData.carVideoRewardTimes <= 0)
        {
            btVideo.interactable = false;
        }
    }

    public void VideoReward()
    {
        //广告看的次数减少3次
        int times = GameManager.Instance.playerData.showVideo - 3;
        GameManager.Instance.playerData.showVideo = Mathf.Clamp(times, 0, 5);

        GameManager.Instance.playerData.carVideoRewardTimes--;
        // videoScore comes from the last Refresh; e.g. with 3 cars unlocked, the video gives 1500.
        GameManager.Instance.playerData.score += videoScore;

        // The total score label is refreshed directly because the score changed outside that
        // panel.
        MonoSingleton<UIManager>.Instance.GetPanel<UITotalScore>().Refresh();

        if (GameManager.Instance.playerData.carVideoRewardTimes <= 0)
        {
            btVideo.interactable = false;
        }
    }

    private void RangeUnlock()
    {
        //1.获取未解锁的下标
        List<int> locked = new List<int>();
        // Scans the fixed car IDs 0 to 8; locked collects the IDs not yet unlocked, in ascending
        // order.
        for (int i = 0; i < 9; i++)
        {
            if (!GameManager.Instance.playerData.unlockedCarID.Contains(i))
            {
                locked.Add(i);
            }
        }

        //2.等概率解锁随机皮肤
        int random = Random.Range(0, locked.Count);
        // random indexes into locked, so targetID is the actual car ID; effects and cars are also
        // indexed by car ID.
        var targetID = locked[random];//这是未解锁数组的下标，映射到cars数组中就是基本的ID

        //3.表现效果 -- 重复效果N秒
        int highlightIndex = -1;
        // Ticks every 0.25s, cycling the highlight through locked cars: one full loop plus random
        // steps, so it stops on index random. E.g. 4 locked, random 2: 7 ticks ending on
        // locked[2].
        RepeatAction.Excute(this, 0.25f, locked.Count + 1 + random, () =>
        {
            //播放移动的special特效帧动画
            highlightIndex++;
            if (highlightIndex >= locked.Count)
            {
                //重新开始
                highlightIndex = 0;
            }
            // When the highlight wraps to 0, the previous one is the last locked entry, so exactly
            // one effect is lit per tick.
            if (highlightIndex - 1 < 0)
            {
                effects[locked[locked.Count - 1]].SetActive(false);
            }
            else
            {
                effects[locked[highlightIndex - 1]].SetActive(false);
            }
            effects[locked[highlightIndex]].SetActive(true);

        }, () =>
        {
            // The last tick lit effects[locked[random]], which is targetID, so this turns the
            // final highlight off.
            effects[targetID].SetActive(false);
            GameManager.Instance.playerData.unlockedCarID.Add(targetID);
            GameManager.Instance.playerData.carID = targetID;
            EventManager.Instance.Dispatch("ChangeCar", null);
            EventManager.Instance.Dispatch("NewCar", null);

            MonoSingleton<UIManager>.Instance.GetPanel<UITotalScore>().Refresh();

            // Refresh recomputes both prices from the new count and shows the new car as unlocked.
            Refresh();
            btRangeUnlock.interactable = true;
        });
    }

    private void OnEnable()
    {
        Refresh();
    }

    public override void Close()
    {
        GetComponent<UIHide>().Hide();
        MonoSingleton<UIManager>.Instance.Open<UISkin>();
        MonoSingleton<UIManager>.Instance.Open<UICar>();
        MonoSingleton<UIManager>.Instance.Open<UIBackpack>();
    }

    public override void Open()
    {
        GetComponent<UIHide>().Show();
    }

    public override void Refresh()
    {
        // E.g. with 2 cars unlocked, unlocking costs 6000 and the video gives 1000.
        unlockNeedScore = GameManager.Instance.playerData.unlockedCarID.Count * 3000;
        btRangeUnlock.GetComponentInChildren<Text>().text = unlockNeedScore.ToString();

        videoScore = 500 * GameManager.Instance.playerData.unlockedCarID.Count;
        btVideo.GetComponentInChildren<Text>().text = videoScore.ToString();

        for (int i = 0; i < cars.Count; i++)
        {
            if (GameManager.Instance.playerData.unlockedCarID.Contains(i))
            {
                cars[i].transform.GetChild(0).gameObject.SetActive(true);
                cars[i].transform.GetChild(1).gameObject.SetActive(false);
                cars[i].interactable = true;
            }
            else
            {
                cars[i].transform.GetChild(0).gameObject.SetActive(false);
                cars[i].transform.GetChild(1).gameObject.SetActive(true);
                cars[i].interactable = false;
            }

            // Only the current car's toggle is switched on here; the others are left as they are.
            if (GameManager.Instance.playerData.carID == i)
            {
                cars[i].isOn = true;
            }
        }
    }
}
