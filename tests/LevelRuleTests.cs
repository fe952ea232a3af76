/*
 * Checks the rules beneath the game's jobs: which scene a saved level loads, when daily car video
 * rewards reset, a whole save and load of PlayerData, joystick movement, wall fading, the guard's
 * path and what the guard can see. Cases are built from saved data, Start and Do steps, and some
 * tests set GameManager, CustomPath or Player fields directly.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules that starting, saving, moving and the guards rest on.
/// </summary>
public class LevelRuleTests : Play
{
    [Theory]
    [InlineData(1, "level_1")]
    [InlineData(20, "level_4")]
    [InlineData(21, "level_1")]
    public void LevelSceneFollowsTheLevelTable(int level, string scene)
    {
        Saved(d => d.curSceneLevel = level);
        Start();
        Assert.Equal(scene, Data.curScene);
        Assert.Contains("scene loaded: " + scene, log.ToString());
    }

    [Theory]
    [InlineData(0, 3)]
    [InlineData(1, 10)]
    public void CarVideoRewardsResetOnlyOnANewDay(int daysAgo, int rewards)
    {
        Saved(d => d.carVideoRewardTimes = 3);
        // ExitTime is written with DateTime.ToString; zero days ago keeps the 3 saved rewards, and
        // one day ago resets them to 10.
        PlayerPrefs.SetString("ExitTime", DateTime.Today.AddDays(-daysAgo).ToString());
        Start();
        Assert.Equal(rewards, Data.carVideoRewardTimes);
    }

    [Fact]
    public void PlayerDataSavesAndLoadsWhole()
    {
        // The score 12345678901 is above int.MaxValue (2147483647), so the round trip covers a
        // value wider than 32 bits; every public field is then compared by reflection.
        PlayerData data = new PlayerData { score = 12345678901, id = "me", curScene = "level_7", curSceneLevel = 5, skinID = 4, backpackID = 2, backpackProcess = 36, curBackpackAddReward = 0.3f, carID = 6, gameHandle = 2, carVideoRewardTimes = 7, showVideo = 3 };
        data.unlockedSkinID.Add(4);
        data.unlockedBackpackID.AddRange(new[] { 1, 2 });
        data.unlockedCarID.Add(6);
        data.Save();
        PlayerData loaded = new PlayerData().Init();
        foreach (FieldInfo f in typeof(PlayerData).GetFields())
        {
            Assert.Equal(f.GetValue(data), f.GetValue(loaded));
        }
    }

    [Fact]
    public void JoystickDragMovesTurnsAndThenHides()
    {
        Start();
        Do("drag UI/UIJoystick -30 0 25");
        Transform player = Find("Player(Clone)").transform;
        Assert.Equal(new Vector3(-2, 0, 0), player.position);
        Assert.Equal(new Vector3(-1, 0, 0), player.forward);
        Assert.False(Active("UI/UIGuide"));
        Assert.True(player.GetComponent<Player>().isHide);
        Assert.True(Active("Player(Clone)/IdleModel"));
    }

    [Fact]
    public void CameraWithNoWallBeforeAnyFadeLeavesWallsAlone()
    {
        Start(frames: 2);
        Find("Player(Clone)").transform.position = new Vector3(6, 0, 0);
        Do("wait 5");
        // The alpha must stay exactly 1 when no wall has faded yet.
        Assert.Equal(1f, Get<MeshRenderer>("Wall").material.color.a);
    }

    [Theory]
    [InlineData(0, new[] { 0, 1, 0, 1 })]
    [InlineData(1, new[] { 0, 1, 2, 0 })]
    public void GuardWalksItsPathWaitingAtEachPoint(int subLevel, int[] order)
    {
        Start(frames: 1);
        GameManager.Instance.isAgain = true;
        GameManager.Instance.curSubLevel = subLevel;
        Do("wait 4");
        Get<Family>("Guard").moveSpeed = 4;
        List<PathPoint> points = Get<CustomPath>("Guard").points;
        Transform guard = Find("Guard").transform;
        List<int> visited = new List<int> { 0 };
        int firstWait = 0;
        for (int frame = 0; frame < 1200 && visited.Count < order.Length; frame++)
        {
            Do("wait 1");
            // FindIndex gives the first point within 0.1 of the guard; a point is recorded only
            // when it differs from the last, so a wait counts once.
            int at = points.FindIndex(p => Vector3.Distance(p.pos, guard.position) < 0.1f);
            firstWait += visited.Count == 1 && at == 0 ? 1 : 0;
            if (at >= 0 && at != visited[^1])
            {
                visited.Add(at);
            }
        }
        Assert.Equal(order, visited);
        // 94 to 100 frames at point 0 is about 1.9 to 2 s at 0.02 s a frame.
        Assert.InRange(firstWait, 94, 100);
    }

    [Theory]
    [InlineData(4, 7, 8, false, true)]
    [InlineData(4, 6, 10.5f, false, false)]
    [InlineData(4, 8.5f, 8, false, false)]
    [InlineData(4, 7, 8, true, false)]
    [InlineData(8, 11.5f, 8, false, false)]
    public void GuardSeesOnlyAVisiblePlayerInItsFanBeforeTheWalls(float guardZ, float playerZ, float playerX, bool hidden, bool seen)
    {
        Start();
        List<PathPoint> points = Get<CustomPath>("Guard").points;
        // The path is cut to its first point, with the guard at (8, 0, guardZ) facing +z; player
        // offsets of 3 ahead are seen, but 2 ahead and 2.5 aside, 4.5 ahead, hidden 3 ahead, and
        // 3.5 ahead from z 8 are not.
        points.RemoveRange(1, points.Count - 1);
        points[0].pos = new Vector3(8, 0, guardZ);
        Find("Guard").transform.position = points[0].pos;
        Find("Guard").transform.forward = Vector3.forward;
        Find("Player(Clone)").transform.position = new Vector3(playerX, 0, playerZ);
        Get<Player>("Player(Clone)").isHide = hidden;
        Do("wait 2");
        Assert.Equal(seen, Active("Guard/warning"));
        Assert.Equal(!seen, Active("Guard/spotLight"));
    }
}
