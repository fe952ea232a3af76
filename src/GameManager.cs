/*
 * Persistent controller that holds the player data, turns the level number into a scene name and
 * loads that scene additively. NextLevel and AgainLevel unload the current scene and load the next
 * or the same one. Through isAgain and curSubLevel, they let LevelController reuse the last
 * sub-level. It also routes round results to UI panels and refreshes the daily video reward count.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using MiniFramework;
using System;
using Umeng;


public class GameManager : MonoSingleton<GameManager>
{
    //存储玩家数据
    public PlayerData playerData;
    void Start()
    {
        Analytics.StartWithAppKeyAndChannelId("YOUR_UMENG_APP_KEY", "TapTap");
        UpdateSceneName();
        SceneManager.LoadScene(Instance.playerData.curScene, LoadSceneMode.Additive);
        // The reward count returns to 10 when no exit time was ever saved, or when the saved one
        // falls on a different calendar day.
        string str = PlayerPrefs.GetString("ExitTime",string.Empty);
        if (string.IsNullOrEmpty(str))
        {
            Debug.Log("恢复奖励次数");
            playerData.carVideoRewardTimes = 10;
        }
        else
        {
            DateTime t1 = DateTime.Parse(str);
            if (!IsSameDay(t1,DateTime.Now))
            {
                Debug.Log("恢复奖励次数");
                playerData.carVideoRewardTimes = 10;
            }
        }
        
    }
    protected override void Awake()
    {
        base.Awake();
        // Loaded in Awake so that Start can read curSceneLevel when it picks the scene.
        playerData = playerData.Init();
    }

    //随机场景关卡组
    private int[] levelIndex = { 1, 2, 1, 3 ,5,6,8,7,9,4,2,1,3,2,3,5,6,7,10,4};
    public int curSubLevel;
    public bool isAgain;
    //更新场景名
    void UpdateSceneName()
    {
        //根据当前场景等级获取对应场景名
        int index = (Instance.playerData.curSceneLevel-1) % levelIndex.Length;
        Instance.playerData.curScene = "level_" + levelIndex[index];
    }

    //下一关
    public void NextLevel()
    {
        isAgain = false;
        SceneManager.UnloadSceneAsync(Instance.playerData.curScene);
        Instance.playerData.curSceneLevel++;
        UpdateSceneName();
        SceneManager.LoadScene(Instance.playerData.curScene, LoadSceneMode.Additive);
    }

    //重新开始
    public void AgainLevel()
    {
        isAgain = true;
        SceneManager.UnloadSceneAsync(Instance.playerData.curScene);
        SceneManager.LoadScene(Instance.playerData.curScene, LoadSceneMode.Additive);
    }

    //游戏结算
    public void GameEnd()
    {
        Debug.Log("结算");
        UIProcess uIProcess = UIManager.Instance.GetPanel<UIProcess>();
        if(uIProcess.success)
        {
            // Handles collected this round join the saved total; at 3 or more, the skin reward
            // panel opens instead of the success panel.
            Instance.playerData.gameHandle += uIProcess.curGetGameHandle;
            uIProcess.curGetGameHandle = 0;
            if(Instance.playerData.gameHandle>=3)
            {
                UIManager.Instance.Open<UISkinReward>();
            }
            else
            {
                UIManager.Instance.Open<UISuccessPanel>();
            }
        }
        else
        {
            UIManager.Instance.Open<UIFailPanel>().SetTitle(0);
        }
    }

    //被抓
    public void BeCatch()
    {
        // The integer Range excludes its upper bound, so the title is 1, 2 or 3; title 0 is used
        // for an end-of-level failure.
        int type = UnityEngine.Random.Range(1,4);
        UIManager.Instance.Open<UIFailPanel>().SetTitle(type);
    }

    private void OnApplicationPause(bool pauseStatus)
    {
        if (pauseStatus)
        {
            Debug.Log("离开游戏：" + DateTime.Now.ToString());
            // Written with DateTime.ToString and read back by DateTime.Parse in Start.
            PlayerPrefs.SetString("ExitTime",DateTime.Now.ToString());
            playerData.Save();
        }
    }

    private bool IsSameDay(DateTime t1, DateTime t2)
    {
        return t1.Year == t2.Year && t1.Month == t2.Month && t1.Day == t2.Day;
    }
}
