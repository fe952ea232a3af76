/*
 * A serializable save record of score, level, and the selected and unlocked skin, backpack and car
 * IDs. It is loaded from and written to player.data in persistent storage through binary
 * serialization.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using MiniFramework;

[Serializable]
public class PlayerData
{
    public long score;
    public string id;

    public string curScene="level_1";
    public int curSceneLevel = 1;

    public int skinID;
    public int backpackID;
    public int backpackProcess;
    public float curBackpackAddReward;
    public int carID;

    public int gameHandle;

    public int carVideoRewardTimes;
    public int showVideo;

    public List<int> unlockedSkinID=new List<int>();
    public List<int> unlockedBackpackID=new List<int>();
    public List<int> unlockedCarID=new List<int>();

    public PlayerData()
    {
        // The fields still hold their default 0 here, so each unlocked list starts with ID 0.
        unlockedSkinID.Add(skinID);
        unlockedBackpackID.Add(backpackID);
        unlockedCarID.Add(carID);
    }
    /// <summary>
    /// 获取数据
    /// </summary>
    public PlayerData Init()
    {
        string path = Application.persistentDataPath + "/player.data";
        if (File.Exists(path))
        {
            return SerializeUtil.BinaryDes(path) as PlayerData;
        }
        return new PlayerData();
    }
    /// <summary>
    /// 保存数据
    /// </summary>
    public void Save()
    {
        string path = Application.persistentDataPath + "/player.data";
        SerializeUtil.BinarySer(path, this);
    }
}
