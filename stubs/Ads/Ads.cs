// Stand-in for the ad service: it logs each ad, and a reward video counts as watched to its end.
using System;
using MiniFramework;
using UnityEngine;

public class Ads : MonoSingleton<Ads>
{
    public void ShowAllFullScreenVideo()
    {
        Debug.Log("ad: full-screen video shown");
    }

    public void ShowAllRewardVideo(Action onReward)
    {
        Debug.Log("ad: reward video shown");
        onReward();
    }
}
