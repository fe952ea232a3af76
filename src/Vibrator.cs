using System.Runtime.InteropServices;
using UnityEngine;
/// <summary>

/// 手机震动调用

/// </summary>
public class Vibrator
{
    /// <summary>
    ///轻微震动
    /// </summary>
    [DllImport("__Internal")]
    private static extern void setVibratorPeekIOS();
    /// <summary>
    /// 重度震动
    /// </summary>
    [DllImport("__Internal")]
    private static extern void setVibratorPopIOS();
    /// <summary>
    /// Peek and Pop have empty bodies and do nothing here; callers still check the vibration
    /// setting.
    /// </summary>
    public static void Peek()
    {
    }
    public static void Pop()
    {
    }
}
