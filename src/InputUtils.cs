/*
 * Reads the touch count and the Escape key from Unity's Input, and on Escape first tries to close
 * the topmost back-closable node through NodeManager.
 */
using UnityEngine;

/// <summary>
/// 输入工具
/// </summary>
public class InputUtils
{
    /// <summary>
    /// 屏幕上的触摸数量
    /// </summary>
    public static int GetTouchCount()
    {
        return Input.touchCount;
    }

    /// <summary>
    /// 返回键：最上方的节点可被返回键关闭时关闭它，否则通知宿主返回
    /// </summary>
    public static void GetTouchEscape()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (!NodeManager.CloseBackNode())
            {
                // Reached when no node was closed, which includes the case where no node is open
                // at all.
                EternalGameObject.Instance.GameBackPress();
            }
        }
    }
}
