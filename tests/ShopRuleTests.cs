/*
 * Checks the car panel's rolling unlock and the gift-box panel with fixed random seeds. It samples
 * active effects, texts and button states frame by frame to follow the animations and the spending
 * of score and keys.
 */
using System.Collections.Generic;
using MiniFramework;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The rules of the car unlock and the gift boxes.
/// </summary>
public class ShopRuleTests : Play
{
    [Fact]
    public void CarUnlockPricesByOwnedCarsAndRollsOntoTheCarItUnlocks()
    {
        // With cars 1 and 2 owned the unlock costs 9000, so 8999 is one short and the first click
        // unlocks nothing.
        Saved(d =>
        {
            d.unlockedCarID.AddRange(new[] { 1, 2 });
            d.score = 8999;
        });
        Start(seed: 7);
        Do("click UI/UICar", "wait 2");
        Assert.Equal("9000", Text("UI/UICarPanel/btRangeUnlock/Text"));
        Assert.Equal("1500", Text("UI/UICarPanel/btVideo/Text"));
        Do("click UI/UICarPanel/btRangeUnlock", "wait 20");
        Assert.Equal(3, Data.unlockedCarID.Count);
        Assert.Equal(8999, Data.score);
        Data.score = 9000;
        Do("click UI/UICarPanel/btRangeUnlock");
        Assert.False(Get<Button>("UI/UICarPanel/btRangeUnlock").interactable);
        List<int> locked = new List<int> { 3, 4, 5, 6, 7, 8 };
        List<int> highlighted = new List<int>();
        // Each frame the lit effect is recorded unless it repeats the last one, until a fourth car
        // is owned or 200 frames pass.
        for (int frame = 0; frame < 200 && Data.unlockedCarID.Count == 3; frame++)
        {
            Do("wait 1");
            if (locked.Exists(i => Active("UI/UICarPanel/effect" + i)))
            {
                int on = locked.Find(i => Active("UI/UICarPanel/effect" + i));
                if (highlighted.Count == 0 || highlighted[^1] != on)
                {
                    highlighted.Add(on);
                }
            }
        }
        int target = Data.carID;
        Assert.Equal(0, Data.score);
        Assert.Equal(target, Data.unlockedCarID[3]);
        // The recorded highlights pass every locked car once and end on the car just before the
        // target: a target of 5, at index 2, gives 3,4,5,6,7,8,3,4, which is eight highlights.
        Assert.Equal(locked.Count + locked.IndexOf(target), highlighted.Count);
        Assert.Equal(locked[(locked.IndexOf(highlighted[^1]) + 1) % locked.Count], target);
        Assert.DoesNotContain(locked, i => Active("UI/UICarPanel/effect" + i));
        Assert.True(Get<Button>("UI/UICarPanel/btRangeUnlock").interactable);
    }

    [Fact]
    public void GiftBoxesUseAKeyEachAndGiveEachCoinOnceAndTheNextSkinLate()
    {
        // Three keys: within each group of three, the boxes take the count to 2, 1 and 0. At boxes
        // 3 and 6 a click with no keys opens nothing, and the video button refills the count to 3.
        Saved(d => d.gameHandle = 3);
        Start(seed: 5);
        UIManager.Instance.Open<UISkinReward>();
        Do("wait 1");
        for (int box = 0; box < 9; box++)
        {
            if (box == 3 || box == 6)
            {
                Do("click UI/UISkinReward/gift" + box);
                Assert.False(Active("UI/UISkinReward/gift" + box + "/coin") || Active("UI/UISkinReward/gift" + box + "/skin"));
                Assert.True(Active("UI/UISkinReward/btClose"));
                Do("click UI/UISkinReward/btVideo");
                Assert.Equal(3, Data.gameHandle);
            }
            Do("click UI/UISkinReward/gift" + box);
            Assert.Equal(2 - box % 3, Data.gameHandle);
            Assert.False(Get<Button>("UI/UISkinReward/gift" + box).interactable);
        }
        // Remove fails on a value outside the pool, or on one used more often than listed.
        List<int> pool = new List<int> { 100, 100, 200, 200, 300, 300, 500, 800, 1000 };
        List<int> skins = new List<int>();
        long coins = 0;
        for (int box = 0; box < 9; box++)
        {
            if (Active("UI/UISkinReward/gift" + box + "/skin"))
            {
                skins.Add(box);
                continue;
            }
            int value = int.Parse(Text("UI/UISkinReward/gift" + box + "/coin"));
            Assert.True(pool.Remove(value));
            coins += value;
        }
        // Exactly one box holds a skin, and it is never one of the first three; the score equals
        // the sum of the coins.
        Assert.Single(skins);
        Assert.True(skins[0] >= 3);
        Assert.Equal(new[] { 0, 1 }, Data.unlockedSkinID);
        Assert.Equal(1, Data.skinID);
        Assert.True(Active("UI/UISkinReward/gift" + skins[0] + "/skin/previews/preview0"));
        Assert.Equal(coins, Data.score);
        Assert.False(Active("UI/UISkinReward/btVideo"));
    }
}
