// Stand-in for Umeng's analytics service: it only logs that analytics started.
namespace Umeng
{
    public static class Analytics
    {
        public static void StartWithAppKeyAndChannelId(string appKey, string channelId)
        {
            UnityEngine.Debug.Log("analytics started: " + appKey + " " + channelId);
        }
    }
}
