using UnityEngine;

/// <summary>
/// 协程等待工具
/// </summary>
public class WaitForUtils
{
    /// <summary>
    /// 等待一帧(yield return null)
    /// </summary>
    public static object WaitFrame
    {
        get { return null; }
    }

    /// <summary>
    /// 等待时间(受timeScale影响)
    /// </summary>
    public static WaitForSeconds WaitForSecond(float time)
    {
        return new WaitForSeconds(time);
    }

    /// <summary>
    /// 等待真实时间(不受timeScale影响)
    /// </summary>
    public static WaitForSecondsRealtime WaitForSecondsRealtime(float time)
    {
        return new WaitForSecondsRealtime(time);
    }
}
