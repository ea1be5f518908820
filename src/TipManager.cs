/*
 * Creates a tip prefab named after its TipType under the page canvas and writes the text into it.
 * It then destroys the tip after a delay through UIUtils and runs the caller's callback. The
 * manager is a lazily created singleton with no state of its own.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// 提示管理
/// 提示预制体以提示类型命名，显示在页面画布最上方，到时后销毁
/// </summary>
public class TipManager
{
    private static TipManager _instance;

    public static TipManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new TipManager();
            }
            return _instance;
        }
    }

    private const string TipPath = "UIResources/Tip";

    /// <summary>
    /// 打开提示
    /// </summary>
    /// <param name="type">提示类型</param>
    /// <param name="content">提示内容</param>
    /// <param name="time">显示时长，0为显示一帧</param>
    /// <param name="callback">提示结束后的回调</param>
    public void OpenTip(TipType type, string content, float time = 2f, UnityAction callback = null)
    {
        LogUtils.Log(content);

        GameObject tip = BundleManager.Instance.GetGameObject(type.ToString(), TipPath);
        // Without a prefab the callback still runs, at once, so callers waiting on it can carry
        // on.
        if (!tip)
        {
            if (callback != null)
            {
                callback();
            }
            return;
        }

        FrameworkNecessaryUtils.AttachAndReset(tip, PageManager.Instance.transform); // 显示在最上方
        // Writes into the first Text found under the tip.
        tip.GetComponentInChildren<Text>().text = content;
        UIUtils.DelayExecuteAction(time, () =>
        {
            Object.Destroy(tip);
            // The callback runs after the tip's destruction has been requested.
            if (callback != null)
            {
                callback();
            }
        });
    }
}
