/*
 * Plays the first level through the host and checks how picked-up score sets the stars, the
 * success flag and the flashing highlighters. It also checks how the success panel computes
 * rewards, and how end panels count toward a full-screen ad.
 */
using MiniFramework;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The rules of the level's progress, the stars and the end-of-level panels.
/// </summary>
public class ScoreRuleTests : Play
{
    /// <summary>
    /// Each AddScore adds 5: three pickups give one star and success, and five give three stars and
    /// exactly five flashing highlighters.
    /// </summary>
    [Theory]
    [InlineData(2, 0, false, false)]
    [InlineData(3, 1, true, false)]
    [InlineData(4, 2, true, false)]
    [InlineData(5, 3, true, true)]
    public void StarsAndFlashingFollowTheProgress(int picked, int stars, bool success, bool flashing)
    {
        Start();
        Walk("Horizontal", 1, 1);
        Do("wait 1");
        for (int i = 0; i < picked; i++)
        {
            EventManager.Instance.Dispatch("AddScore", 5);
        }
        UIProcess process = Panel<UIProcess>();
        Assert.Equal(stars, process.stars.FindAll(s => s.isOn).Count);
        Assert.Equal(success, process.success);
        Assert.Equal(flashing, Object.FindObjectsOfType<HighlighterFlashing>().Length == 5);
    }

    [Fact]
    public void SuccessPanelAddsTheTruncatedBackpackBonusAndMultipliesByStars()
    {
        // A 0.25 bonus on the 35 level reward is 8.75, shown as 8, so the total is 43; x2 is the
        // only multiplier shown, so collecting gives 86.
        Saved(d => d.curBackpackAddReward = 0.25f);
        Start();
        Win();
        Assert.Equal("+35", Text("UI/UISuccessPanel/levelReward"));
        Assert.Equal("+8", Text("UI/UISuccessPanel/backpackReward"));
        Assert.Equal("+43", Text("UI/UISuccessPanel/totalReward"));
        Assert.True(Active("UI/UISuccessPanel/btGet3/x2"));
        Assert.False(Active("UI/UISuccessPanel/btGet3/x3") || Active("UI/UISuccessPanel/btGet3/x4"));
        Do("click UI/UISuccessPanel/btGet3", "wait 2");
        Assert.Equal(86, Data.score);
        Assert.Equal(0, Data.showVideo);
        Assert.Equal(2, Data.curSceneLevel);
    }

    /// <summary>
    /// A win adds 2 and a loss adds 1; reaching 5, as 3 + 2 or 4 + 1, logs the full-screen ad and
    /// resets the count to 0.
    /// </summary>
    [Theory]
    [InlineData(true, 0, 2, false)]
    [InlineData(true, 3, 0, true)]
    [InlineData(false, 3, 4, false)]
    [InlineData(false, 4, 0, true)]
    public void EndPanelsCountTowardAFullScreenAd(bool win, int before, int after, bool ad)
    {
        Start();
        Data.showVideo = before;
        if (win)
        {
            UIManager.Instance.Open<UISuccessPanel>();
        }
        else
        {
            GameManager.Instance.GameEnd();
        }
        Assert.Equal(after, Data.showVideo);
        Assert.Equal(ad, log.ToString().Contains("full-screen"));
    }

    [Fact]
    public void FailVideoKeepsTheLevelScoreAndMovesOn()
    {
        Saved(d => d.showVideo = 3);
        Start();
        // Steering left first makes the following Win end on the fail panel, taking the count from
        // 3 to 4.
        Walk("Horizontal", -1, 30);
        Win();
        Assert.Equal(4, Data.showVideo);
        Do("click UI/UIFailPanel/btVideo", "wait 2");
        Assert.Equal(5, Data.score);
        Assert.Equal(1, Data.showVideo);
        Assert.Contains("scene loaded: level_2", log.ToString());
        Assert.False(Active("UI/UIFailPanel"));
    }
}
