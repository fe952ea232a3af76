/*
 * Shown when a level is failed, with a title chosen by SetTitle. Each time the panel is enabled it
 * counts toward a full-screen ad, which is shown on the fifth count and resets the counter.
 * Retrying closes the panel and restarts the level. A completed reward video lowers the counter,
 * banks the level's current score and advances to the next level.
 */
using UnityEngine;
using UnityEngine.UI;
using MiniFramework;

public class UIFailPanel : UIPanel
{
    public Transform title;
    public Button btVideo;
    public Button btAgain;

    private void Start()
    {
        btAgain.onClick.AddListener(() =>
        {
            Close();
            GameManager.Instance.AgainLevel();
        });

        btVideo.onClick.AddListener(() =>
        {
            Ads.Instance.ShowAllRewardVideo(VideoReward);
        });
    }

    private void OnEnable()
    {
        GameManager.Instance.playerData.showVideo++;
        // This counter is shared with every reward handler, which subtracts 3 and so pushes the
        // next full-screen ad further away.
        if (GameManager.Instance.playerData.showVideo >= 5)
        {
            Debug.Log("显示全屏视屏");
            Ads.Instance.ShowAllFullScreenVideo();
            GameManager.Instance.playerData.showVideo = 0;
        }
    }

    public void VideoReward()
    {
        //广告看的次数减少3次
        int times = GameManager.Instance.playerData.showVideo - 3;
        GameManager.Instance.playerData.showVideo = Mathf.Clamp(times, 0, 5);

        Close();
        // UICurScore's curScore is added to the total before NextLevel runs.
        GameManager.Instance.playerData.score += MonoSingleton<UIManager>.Instance.GetPanel<UICurScore>().curScore;
        GameManager.Instance.NextLevel();
    }

    public void SetTitle(int id)
    {
        // Only the child whose index equals id stays active; an id outside the range of children
        // hides them all.
        for (int i = 0; i < title.childCount; i++)
        {
            if (i == id)
            {
                title.GetChild(i).gameObject.SetActive(true);
            }
            else
            {
                title.GetChild(i).gameObject.SetActive(false);
            }
        }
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
