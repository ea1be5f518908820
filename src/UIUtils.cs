/*
 * Small static UI helpers: a delayed call run as a coroutine on EternalGameObject, and loops that
 * destroy, show or hide every child of a transform.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// UI工具
/// </summary>
public class UIUtils
{
    /// <summary>
    /// 延迟执行，协程运行在EternalGameObject上(可用它的StopCoroutine停止)
    /// </summary>
    /// <param name="delay">延迟时间(秒)</param>
    /// <param name="action">执行的方法，可为null</param>
    public static Coroutine DelayExecuteAction(float delay, UnityAction action)
    {
        // The coroutine belongs to EternalGameObject, so destroying or disabling the caller's
        // object does not stop it.
        return EternalGameObject.Instance.StartCoroutine(DelayExecute(delay, action));
    }

    private static IEnumerator DelayExecute(float delay, UnityAction action)
    {
        yield return WaitForUtils.WaitForSecond(delay);
        if (action != null)
        {
            action();
        }
    }

    /// <summary>
    /// 销毁所有子物体
    /// </summary>
    public static void DestroyChildren(Transform parent)
    {
        for (int i = parent.childCount - 1; i >= 0; i--)
        {
            // Object.Destroy is deferred to the end of the frame, so childCount read later in the
            // same frame still counts these children.
            Object.Destroy(parent.GetChild(i).gameObject);
        }
    }

    /// <summary>
    /// 设置所有子物体的显示状态
    /// </summary>
    public static void SetAllChildrenActive(Transform parent, bool isActive)
    {
        for (int i = 0; i < parent.childCount; i++)
        {
            parent.GetChild(i).gameObject.SetActive(isActive);
        }
    }
}
