/*
 * Plays the game end to end, one test per job. Tests may seed save data through Saved, then start
 * the game with Start, step frames and input with Do, Walk and Win, and check objects found by
 * hierarchy path, their active state, UI texts and the fields of Data. Because objects are found
 * by paths such as "UI/UIProcess/sliderProcess", renaming or moving a scene object breaks these
 * tests. Later assertions in a test often read what earlier Do steps produced, so the order of the
 * commands matters.
 */
using MiniFramework;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// One short test for each job of the game, played as the host plays it.
/// </summary>
public class JobTests : Play
{
    [Fact]
    public void StartLoadsTheSavedLevelAndGivesVideoRewards()
    {
        // A fresh start is expected to set the daily car video rewards to 10;
        // CarPanelUnlocksARandomCarForItsPrice counts down from this 10.
        Saved(d => d.curSceneLevel = 2);
        Start();
        Assert.Contains("scene loaded: level_2", log.ToString());
        Assert.Contains("analytics started", log.ToString());
        Assert.Equal(10, Data.carVideoRewardTimes);
    }

    [Fact]
    public void LevelSetUpPlacesPlayerCarAndCarport()
    {
        Saved(d =>
        {
            d.unlockedCarID.Add(3);
            d.carID = 3;
        });
        Start();
        Transform level = Find("Level").transform;
        // Level is expected to hold one child, the sub-level in play;
        // FailPanelAgainReplaysTheSameSubLevel reads its name through GetChild(0).
        Assert.Equal(1, level.childCount);
        Assert.Equal(Vector3.zero, Find("Player(Clone)").transform.position);
        Assert.True(Active("Car/car3"));
        Assert.False(Active("Car/car0"));
        Assert.True(Active("Carport/car0") && Active("Carport/car3"));
        Assert.Equal(2, Find("Carport/car3").transform.localPosition.x);
    }

    [Fact]
    public void MovingWalksTurnsHidesAndSwapsTheButtonsForTheProgress()
    {
        Start();
        // After a Shift release and one frame, the walk is expected to move the player exactly one
        // unit along x and leave it facing +x.
        Do("key LeftShift up", "wait 1");
        Walk("Horizontal", 1, 25);
        Transform player = Find("Player(Clone)").transform;
        Assert.Equal(new Vector3(1, 0, 0), player.position);
        Assert.Equal(new Vector3(1, 0, 0), player.forward);
        Assert.False(Active("UI/UIGuide"));
        Assert.True(Active("UI/UIProcess") && Active("UI/UICurScore"));
        // Twenty frames after the walk the player is expected to be hidden: the idle model shows,
        // skin0 is off and the skin button is gone.
        Do("wait 20");
        Assert.False(Active("UI/UISkin"));
        Assert.True(player.GetComponent<Player>().isHide);
        Assert.True(Active("Player(Clone)/IdleModel"));
        Assert.False(Active("Player(Clone)/skin0"));
    }

    [Fact]
    public void GuardSeesChasesAndCatchesThePlayer()
    {
        Start();
        Walk("Vertical", 1, 50);
        // The warning is polled each frame and OR-ed into warned, since it only has to appear in
        // some frame of the 100, not at the end.
        bool warned = false;
        for (int i = 0; i < 100; i++)
        {
            Do("axis Horizontal 1", "wait 1");
            warned |= Active("Guard/warning");
        }
        string vibration = NativeOutput(() => Do("axis Horizontal 0", "wait 300"));
        Assert.True(warned);
        Assert.Contains("vibrate: pop", vibration);
        Assert.True(Get<Player>("Player(Clone)").failed);
        Assert.True(Get<Rigidbody>("Door").isKinematic);
        Assert.Equal("Talk", Get<Animator>("Guard/model").state);
        // Being caught is expected to show a fail title other than title0, while
        // FailPanelAgainReplaysTheSameSubLevel expects title0 for its fail.
        Assert.Contains(Find("UI/UIFailPanel/title").GetComponentsInChildren<UITitleAnim>(), t => t.name != "title0");
        Assert.False(Active("UI/UIFailPanel/title/title0"));
    }

    [Fact]
    public void ItemsScoreFloatAndFillTheProgress()
    {
        Start();
        Walk("Vertical", 1, 45);
        // Right after the walk a floating UIText of 10 is expected; 60 frames later the score text
        // reads 15, the progress slider 2, item1 is gone and item2 remains.
        Assert.Contains(Object.FindObjectsOfType<UIText>(), t => t.value == 10);
        Do("wait 60");
        Assert.Equal("15", Text("UI/UICurScore/Text"));
        Assert.Equal(2, Get<Slider>("UI/UIProcess/sliderProcess").value);
        Assert.Null(Find("item1"));
        Assert.NotNull(Find("item2"));
    }

    [Fact]
    public void KeysCountForTheLevel()
    {
        Saved(d => d.gameHandle = 1);
        Start();
        Walk("Vertical", 1, 95);
        Assert.Null(Find("Key"));
        Assert.Equal(1, Panel<UIProcess>().curGetGameHandle);
        Assert.True(Get<Toggle>("UI/UIProcess/gameHandle/key1").isOn);
        Assert.False(Get<Toggle>("UI/UIProcess/gameHandle/key2").isOn);
    }

    [Fact]
    public void CarDrivesOffWithTheWinnerAndOpensTheSuccessPanel()
    {
        Start();
        // Win is expected to remove the player, drive the car to local x 20 (checked to 3
        // decimals) and leave Data.gameHandle at 1.
        Win();
        Assert.Null(Find("Player(Clone)"));
        Assert.Equal(20, Find("Car").transform.localPosition.x, 3);
        Assert.True(Active("UI/UISuccessPanel"));
        Assert.Equal(1, Data.gameHandle);
    }

    [Fact]
    public void SuccessPanelGetAddsTheTotalAndStartsTheNextLevel()
    {
        Start();
        Win();
        // The score after btGet equals the +35 shown on the panel, and level_2 is loading.
        Assert.Equal("+35", Text("UI/UISuccessPanel/totalReward"));
        Assert.True(Get<Toggle>("UI/UISuccessPanel/star0").isOn);
        Do("click UI/UISuccessPanel/btGet", "wait 5");
        Assert.Equal(35, Data.score);
        Assert.Contains("scene loaded: level_2", log.ToString());
        Assert.Equal("35", Text("UI/UITotalScore/Text"));
    }

    [Fact]
    public void FailPanelAgainReplaysTheSameSubLevel()
    {
        Start(seed: 3);
        int dead = DeadHandlers("ChangeCar");
        string subLevel = Find("Level").transform.GetChild(0).name;
        Walk("Horizontal", -1, 30);
        Win();
        Assert.True(Active("UI/UIFailPanel/title/title0"));
        // Random is reseeded with 0 to 3 before each replay, so a replay that drew its sub-level
        // from Random meets four different seeds; the name must match every time.
        for (int seed = 0; seed < 4; seed++)
        {
            UnityEngine.Random.InitState(seed);
            Do("click UI/UIFailPanel/btAgain", "wait 2");
            Assert.Equal(subLevel, Find("Level").transform.GetChild(0).name);
        }
        Assert.False(Active("UI/UIFailPanel"));
        // Four replays must leave the ChangeCar handler count where it was before them.
        Assert.Equal(dead, DeadHandlers("ChangeCar"));
    }

    [Fact]
    public void SkinRewardBoxesUseKeysAndGiveCoins()
    {
        // Two saved keys plus the one a win is expected to add make 3, so three gift clicks bring
        // Data.gameHandle to 0.
        Saved(d => d.gameHandle = 2);
        Start();
        Win();
        Assert.True(Active("UI/UISkinReward"));
        Do("click UI/UISkinReward/gift0", "click UI/UISkinReward/gift4", "click UI/UISkinReward/gift8");
        Assert.Equal(0, Data.gameHandle);
        Assert.True(Active("UI/UISkinReward/gift4/coin"));
        Assert.True(Data.score >= 300);
        Do("click UI/UISkinReward/btClose");
        Assert.True(Active("UI/UISuccessPanel"));
    }

    [Fact]
    public void BackpackRewardVideoUnlocksTheNextBackpack()
    {
        // A saved backpack progress of 88 is expected to complete during the win and the 80 frames
        // after it: the reward shows backpack1 and progress is back to 0.
        Saved(d => d.backpackProcess = 88);
        Start();
        Win();
        Do("wait 80");
        Assert.True(Active("UI/UIBackpackReward/BackpackContent/backpack1"));
        Assert.Equal(0, Data.backpackProcess);
        Do("click UI/UIBackpackReward/btGet");
        Assert.Equal(new[] { 0, 1 }, Data.unlockedBackpackID);
        Assert.Equal(1, Data.backpackID);
        Assert.Equal(0.1f, Data.curBackpackAddReward);
        // activeSelf checks the icon's own flag, whatever the state of its parents.
        Assert.True(Find("UI/UIBackpack/newIcon").activeSelf);
        Assert.False(Active("UI/UIBackpackReward"));
    }

    [Fact]
    public void SkinPanelPagesAndDressesThePlayer()
    {
        // Skin 12 is expected at skin3 on page1 after one press of btLeft; choosing it sets
        // Data.skinID and swaps skin0 for skin12 on the player.
        Saved(d => d.unlockedSkinID.Add(12));
        Start();
        Do("click UI/UISkin", "wait 20");
        Assert.True(Active("UI/UISkinPanel"));
        Assert.False(Active("UI/UISkin"));
        Do("click UI/UISkinPanel/Carousel/btLeft", "wait 30", "click UI/UISkinPanel/Carousel/page1/skin3");
        Assert.Equal(12, Data.skinID);
        Assert.True(Active("Player(Clone)/skin12"));
        Assert.False(Active("Player(Clone)/skin0"));
        Do("click UI/UISkinPanel/btClose", "wait 20");
        Assert.True(Active("UI/UISkin"));
        Assert.False(Active("UI/UISkinPanel"));
    }

    [Fact]
    public void BackpackPanelChoosesAnOwnedBackpack()
    {
        Saved(d =>
        {
            d.unlockedBackpackID.Add(2);
            d.curBackpackAddReward = 0.2f;
        });
        Start();
        // Backpack1 is not in the owned list, so after clicking it and then backpack2 the choice
        // must be backpack 2; the saved bonus 0.2 shows as "20%".
        Do("click UI/UIBackpack", "wait 2", "click UI/UIBackpackPanel/backpacks/backpack1", "click UI/UIBackpackPanel/backpacks/backpack2");
        Assert.Equal(2, Data.backpackID);
        Assert.Equal("20%", Text("UI/UIBackpackPanel/curAdd"));
        Assert.True(Active("Player(Clone)/skin0/Backpack/bag2"));
        Assert.False(Active("Player(Clone)/skin0/Backpack/bag0"));
        Assert.True(Find("Player(Clone)/IdleModel/idle2").activeSelf);
    }

    [Fact]
    public void CarPanelUnlocksARandomCarForItsPrice()
    {
        Saved(d => d.score = 3500);
        Start();
        Do("click UI/UICar", "wait 2");
        Assert.Equal("3000", Text("UI/UICarPanel/btRangeUnlock/Text"));
        // From 3500 the random unlock costs 3000, leaving 500; the car video then adds 1000 for
        // 1500 and uses one of the 10 daily rewards, leaving 9.
        Do("click UI/UICarPanel/btRangeUnlock", "wait 200");
        Assert.Equal(500, Data.score);
        Assert.Equal(2, Data.unlockedCarID.Count);
        Assert.Equal(Data.unlockedCarID[1], Data.carID);
        Assert.True(Active("Car/car" + Data.carID));
        Assert.True(Find("UI/UICar/newIcon").activeSelf);
        Do("click UI/UICarPanel/btVideo");
        Assert.Equal(1500, Data.score);
        Assert.Equal(9, Data.carVideoRewardTimes);
    }

    [Fact]
    public void SettingsMenuOpensAndSetsVolumeAndVibration()
    {
        Start();
        Do("click UI/UISetting/btOpen", "wait 15");
        // 15 frames after btOpen the menu is expected at height 361, and after the second btOpen
        // back at 120, both checked to 3 decimals.
        Assert.Equal(361, ((RectTransform)Find("UI/UISetting").transform).sizeDelta.y, 3);
        Do("click UI/UISetting/volume", "click UI/UISetting/shake");
        Assert.Equal(0, AudioManager.Instance.totalVolume);
        Assert.Equal(0, AudioManager.Instance.isShake);
        Do("click UI/UISetting/btOpen", "wait 15");
        Assert.Equal(120, ((RectTransform)Find("UI/UISetting").transform).sizeDelta.y, 3);
    }

    [Fact]
    public void LeavingSavesAndTheNextStartRestores()
    {
        Start();
        Win();
        // The "pause" step is expected to save, so the second Start restores score 35 and level 2.
        Do("click UI/UISuccessPanel/btGet", "wait 5", "pause");
        Start();
        Assert.Equal(35, Data.score);
        Assert.Equal(2, Data.curSceneLevel);
        Assert.Contains("scene loaded: level_2", log.ToString());
        Assert.Equal("35", Text("UI/UITotalScore/Text"));
    }

    [Fact]
    public void WallsBetweenCameraAndPlayerFade()
    {
        Start();
        Do("wait 30");
        Material wall = Get<MeshRenderer>("Wall").material;
        // After 30 frames the wall is expected at half alpha; 50 frames of walking right and 30
        // more bring it back to full alpha.
        Assert.Equal(0.5f, wall.color.a, 3);
        Walk("Horizontal", 1, 50);
        Do("wait 30");
        Assert.Equal(1f, wall.color.a, 3);
    }

    [Fact]
    public void InterfaceMotionPlays()
    {
        Start();
        Assert.True(Active("UI/UIMask"));
        Do("wait 60");
        Assert.False(Active("UI/UIMask"));
        Assert.NotEqual(0, Find("UI/UIGuide/Hand").transform.localPosition.x);
        // With score set to 100 before the win, the score bar is expected to read 100 after 150
        // frames, and btGet3 must change scale within 25 more frames.
        Data.score = 100;
        Win();
        Do("wait 150");
        Assert.Equal("100", Text("UI/UISuccessPanel/ScoreBar/Text"));
        Transform breathing = Find("UI/UISuccessPanel/btGet3").transform;
        float scale = breathing.localScale.x;
        Do("wait 25");
        Assert.NotEqual(scale, breathing.localScale.x);
        Assert.Empty(Object.FindObjectsOfType<UIText>());
    }

    [Fact]
    public void NewItemMarkerShowsUntilItsButtonIsPressed()
    {
        Start();
        // A NewSkin event with a null payload is expected to show both the new icon and the
        // effect; one click on the button hides both.
        EventManager.Instance.Dispatch("NewSkin", null);
        Assert.True(Active("UI/UISkin/newIcon") && Active("UI/UISkin/effect"));
        Do("click UI/UISkin");
        Assert.False(Active("UI/UISkin/newIcon") || Active("UI/UISkin/effect"));
    }

    [Fact]
    public void EntryMenuLoadsTheDemoScenes()
    {
        Start("Entry");
        // A GUI click at (200, 150) is expected to load AnalyticsEntry and one at (200, 550)
        // SocialDemo.
        Do("gui 200 150", "wait 2");
        Assert.Contains("scene loaded: AnalyticsEntry", log.ToString());
        Start("Entry");
        Do("gui 200 550", "wait 2");
        Assert.Contains("scene loaded: SocialDemo", log.ToString());
        Start();
        SceneManager.LoadScene("Entry");
        Do("wait 2", "gui 200 150", "wait 2");
        // Loading Entry from a running game and clicking again must leave DeadHandlers() at 0.
        Assert.Equal(0, DeadHandlers());
    }

    [Fact]
    public void GizmosDrawTheGuardsPath()
    {
        Start();
        Do("gizmos");
        // The expected red line from (8, 0, 0) to (8, 0, 8) is written with the two-decimal
        // Vector3 ToString of the stubs.
        Assert.Contains("gizmo line (8.00, 0.00, 0.00) to (8.00, 0.00, 8.00) RGBA(1.000, 0.000, 0.000, 1.000)", log.ToString());
    }
}
