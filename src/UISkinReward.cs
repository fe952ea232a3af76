/*
 * End-of-game reward screen where the player spends chances, three at most, to open gift boxes.
 * OnEnable resets the open count and a pool of nine score values, resets every box and lights one
 * toggle per remaining chance. Each box click spends a chance and calls OpenBox, which either
 * unlocks the next skin or awards a value drawn from the pool. When the chances run out, the close
 * and video buttons appear; a video restores three chances, and closing calls GameEnd.
 */
using System.Collections.Generic;
using UnityEngine;
using MiniFramework;
using UnityEngine.UI;

public class UISkinReward : UIPanel
{
    public List<Button> gifts = new List<Button>();
    public List<Toggle> gameHandles = new List<Toggle>();
    public Transform targetReward;
    public Button btClose;
    public Button btVideo;
    /// <summary>
    /// Counts the boxes opened since the last enable; OpenBox derives the skin chance from it.
    /// </summary>
    private int openTimes;
    /// <summary>
    /// Once true, no further skin is offered in this session; it is also true from the start when
    /// 27 or more skins are unlocked.
    /// </summary>
    private bool getSkin;
    /// <summary>
    /// Rebuilt on each enable; each score award removes its value, so values are drawn without
    /// replacement.
    /// </summary>
    private List<int> valueContent;

    private void OnEnable()
    {
        openTimes = 0;
        valueContent = new List<int>() { 100, 100, 200, 200, 300, 300, 500, 800, 1000 };

        if (GameManager.Instance.playerData.unlockedSkinID.Count >= 27)
        {
            getSkin = true;
        }
        else
        {
            getSkin = false;
        }

        //让所有的箱子可以点击
        foreach (var gift in gifts)
        {
            gift.interactable = true;
            // Child 0 is the closed look, child 1 the score result and child 2 the skin result.
            gift.transform.GetChild(0).gameObject.SetActive(true);
            gift.transform.GetChild(1).gameObject.SetActive(false);
            gift.transform.GetChild(2).gameObject.SetActive(false);
        }


        if (!getSkin)
        {
            for (int i = 0; i < targetReward.childCount; i++)
            {
                // Previews the skin at index count-1, the same one OpenBox would show; e.g. with 5
                // skins unlocked, child 4 is shown.
                if (i == GameManager.Instance.playerData.unlockedSkinID.Count - 1)
                {
                    targetReward.GetChild(i).gameObject.SetActive(true);
                }
                else
                {
                    targetReward.GetChild(i).gameObject.SetActive(false);
                }
            }
        }

        //3个游戏币机会
        for (int i = 0; i < 3; i++)
        {
            gameHandles[i].gameObject.SetActive(true);
            // Toggle i is on when i is below the chance count; e.g. 2 chances light toggles 0 and
            // 1.
            if (i <= GameManager.Instance.playerData.gameHandle - 1)
            {
                gameHandles[i].isOn = true;
            }
            else
            {
                gameHandles[i].isOn = false;
            }
        }

        //打开后不再显示
        btClose.gameObject.SetActive(false);
        btVideo.gameObject.SetActive(false);

        //暂时可以看视屏
        btVideo.interactable = true;
    }

    private void Start()
    {
        //开箱
        foreach (var gift in gifts)
        {
            gift.onClick.AddListener(() =>
            {
                if (GameManager.Instance.playerData.gameHandle > 0)
                {
                    GameManager.Instance.playerData.gameHandle--;
                    // After the decrement, gameHandle indexes the highest lit toggle, so the
                    // lights go out from the top down.
                    gameHandles[GameManager.Instance.playerData.gameHandle].isOn = false;

                    //当用完所有机会的时候，提供关闭界面的关闭按钮，同时关闭所有暂时的UI
                    if (GameManager.Instance.playerData.gameHandle <= 0)
                    {
                        btClose.gameObject.SetActive(true);
                        btVideo.gameObject.SetActive(true);
                        foreach (var handle in gameHandles)
                        {
                            handle.gameObject.SetActive(false);
                        }
                    }

                    // OpenBox runs after the buttons are shown, so its hiding of btVideo at nine
                    // openings takes effect over them.
                    OpenBox(gift);
                }
            });
        }

        btClose.onClick.AddListener(() =>
        {
            Close();
        });

        btVideo.onClick.AddListener(() =>
        {
            Ads.Instance.ShowAllRewardVideo(VideoReward);
        });
    }

    public void VideoReward()
    {
        //广告看的次数减少3次
        int times = GameManager.Instance.playerData.showVideo - 3;
        GameManager.Instance.playerData.showVideo = Mathf.Clamp(times, 0, 5);

        // Boxes already opened stay non-interactable; only the chances are restored.
        GameManager.Instance.playerData.gameHandle = 3;
        for (int i = 0; i < 3; i++)
        {
            gameHandles[i].gameObject.SetActive(true);
            if (i <= GameManager.Instance.playerData.gameHandle - 1)
            {
                gameHandles[i].isOn = true;
            }
            else
            {
                gameHandles[i].isOn = false;
            }
        }

        btClose.gameObject.SetActive(false);
        btVideo.gameObject.SetActive(false);
    }

    private void OpenBox(Button gift)
    {
        gift.interactable = false;

        openTimes++;
        // Openings 1 to 3 give a probability of zero or less, so no skin. Opening 4 gives 0.17,
        // opening 5 gives 0.34, and opening 9 gives 1.02, which is above every Random.value, so if
        // no skin has come yet it comes by the ninth opening.
        float probability = (openTimes - 3) * 0.17f;//百分比概率

        gift.transform.GetChild(0).gameObject.SetActive(false);
        if (Random.value < probability && !getSkin)
        {
            getSkin = true;

            Transform showSkins = gift.transform.GetChild(2).GetChild(0);
            int targetSkinID = 0;
            for (int i = 0; i < showSkins.childCount; i++)
            {
                if (i == GameManager.Instance.playerData.unlockedSkinID.Count - 1)
                {
                    showSkins.GetChild(i).gameObject.SetActive(true);
                    // The skin ID is one past the preview index, e.g. preview child 4 unlocks skin
                    // 5.
                    targetSkinID = i + 1;
                }
                else
                {
                    showSkins.GetChild(i).gameObject.SetActive(false);
                }
            }
            gift.transform.GetChild(2).gameObject.SetActive(true);
            GameManager.Instance.playerData.unlockedSkinID.Add(targetSkinID);
            GameManager.Instance.playerData.skinID = targetSkinID;
            EventManager.Instance.Dispatch("NewSkin", null);
        }
        else
        {
            int index = Random.Range(0, valueContent.Count);
            int value = valueContent[index];
            GameManager.Instance.playerData.score += value;

            // Removing the drawn value means each of the nine values is awarded at most once per
            // session.
            valueContent.RemoveAt(index);

            gift.transform.GetChild(1).GetComponentInChildren<Text>().text = value + string.Empty;
            gift.transform.GetChild(1).gameObject.SetActive(true);
        }

        // After nine openings the video button is hidden, so no more chances can be gained.
        if (openTimes >= 9)
        {
            btVideo.gameObject.SetActive(false);
        }
    }

    public override void Close()
    {
        gameObject.SetActive(false);
        // Closing this panel ends the game through GameManager.
        GameManager.Instance.GameEnd();
    }

    public override void Open()
    {
        gameObject.SetActive(true);
    }

    public override void Refresh()
    {
    }
}
