/*
 * Static wrappers over two native functions resolved through DllImport("__Internal"). Player calls
 * Peek when first spotted and Pop when caught, each only while the audio manager's isShake is 1.
 */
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
    public static void Peek()
    {
        setVibratorPeekIOS();
    }
    public static void Pop()
    {
        setVibratorPopIOS();
    }
}
