/*
 * Shows the level-complete result panel. Each time it is enabled, it counts toward a full-screen
 * ad, copies the star state from the progress panel, animates backpack progress and works out the
 * coin total. The plain claim button adds that total to the score. The video button adds it
 * multiplied by the star rate once the reward ad calls back. Both buttons then advance the level.
 */
using MiniFramework;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
/// <summary>
/// 成功界面处理现在背包进度和上一关的数值结算
/// </summary>
public class UISuccessPanel :UIPanel
{
    public Text backpackProcess;
    public Slider backpackProcessSlider;
    public Text levelReward;
    public Text backpackReward;
    public Text totalReward;
    UIProcess uIProcess;
    public List<Toggle> stars = new();//表演价值难度三个星级物体
    public Button btGet;
    public Button btGet3;
    int total;
    int videoRate;
    private void OnEnable()
    {
        // Each result adds 2, so starting from 0 the ad shows on the third opening (2, 4, 6), and
        // then the counter restarts at 0.
        MonoSingleton<GameManager>.Instance.playerData.showVideo += 2;
        if (MonoSingleton<GameManager>.Instance.playerData.showVideo >= 5)
        {
            Debug.Log("显示全屏视屏");
            MonoSingleton<Ads>.Instance.ShowAllFullScreenVideo();
            MonoSingleton<GameManager>.Instance.playerData.showVideo = 0;
        }
        // The rate starts at 1 and gains one for each lit star. This local list must have at least
        // as many entries as the progress panel's list.
        videoRate = 1;
        uIProcess = UIManager.Instance.GetPanel<UIProcess>();
        for (int i = 0; i < uIProcess.stars.Count; i++)
        {
            stars[i].isOn = uIProcess.stars[i].isOn;
            if (stars[i].isOn)
                videoRate++;
        }
        // Children 2 to 4 of the video button show the multiplier that matches videoRate. At rate
        // 1, all three stay hidden.
        for (int i = 2; i <= 4; i++)
        {
            if (i == videoRate)
                btGet3.transform.GetChild(i).gameObject.SetActive(true);
            else
                btGet3.transform.GetChild(i).gameObject.SetActive(false);
        }
        backpackProcessSlider.maxValue = 100;
        DOTween.To(() => { return MonoSingleton<GameManager>.Instance.playerData.backpackProcess; }, value =>
        {
            if(value > 100)
            {
                value = 100;
            }
            backpackProcessSlider.value = value;
            backpackProcess.text = value +"%";
        }, MonoSingleton<GameManager>.Instance.playerData.backpackProcess + 12, 1).SetEase(Ease.Linear).OnComplete(() =>
        {
            // The stored progress only changes after the 0.3 second delay and the 1 second tween.
            // The displayed value is capped at 100, but the stored value is not.
            MonoSingleton<GameManager>.Instance.playerData.backpackProcess += 12;
            if (MonoSingleton<GameManager>.Instance.playerData.backpackProcess >= 100 && MonoSingleton<GameManager>.Instance.playerData.unlockedBackpackID.Count <= 8)
            {
                MonoSingleton<GameManager>.Instance.playerData.backpackProcess = 0;
                UIManager.Instance.Open<UIBackpackReward>();
            }
        }).SetDelay(0.3f);

        //设置等级分
        levelReward.text = "+" + UIManager.Instance.GetPanel<UICurScore>().curScore;
        //设置背包加成的得分
        int reward = (int)(UIManager.Instance.GetPanel<UICurScore>().curScore * MonoSingleton<GameManager>.Instance.playerData.curBackpackAddReward);
        // The bonus is truncated to an int. For example, a score of 50 with a 0.25 bonus gives 12,
        // for a total of 62.
        backpackReward.text = "+" + reward;
        //设置总分=等级分+背包分
        total = UIManager.Instance.GetPanel<UICurScore>().curScore + reward;
        totalReward.text = "+" + total;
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
    private void Start()
    {
        //选择领取的时候直接领取
        btGet.onClick.AddListener(() =>
        {
            //涉及到金币统一进行修改
            MonoSingleton<GameManager>.Instance.playerData.score += total;
            MonoSingleton<GameManager>.Instance.NextLevel();
            Close();
        });
        //选择观看视频按星级倍数领取
        btGet3.onClick.AddListener(() =>
        {
            MonoSingleton<Ads>.Instance.ShowAllRewardVideo(VideoReward);
        });
    }
    //视频倍数奖励
    public void VideoReward()
    {
        //涉及到金币统一进行修改
        int times = MonoSingleton<GameManager>.Instance.playerData.showVideo - 3;
        // Subtracting 3 and clamping keeps the counter between 0 and 5, so watching a reward video
        // pushes back the next full-screen ad.
        MonoSingleton<GameManager>.Instance.playerData.showVideo = Mathf.Clamp(times, 0, 5);
        // With a total of 62 and two lit stars, videoRate is 3, so 186 coins are added.
        MonoSingleton<GameManager>.Instance.playerData.score += total * videoRate;
        MonoSingleton<GameManager>.Instance.NextLevel();
        Close();
    }
}
