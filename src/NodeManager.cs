/*
 * Keeps two static lists: the open nodes in opening order, and the subset of them that the back
 * key may close. It loads, stacks and closes node prefabs under the page canvas. OpenNode either
 * reuses an open node of the type or instantiates and initializes a new one. It then moves that
 * node to the end of the list and of the sibling order, so the last entry is the topmost node.
 * GetNode and CloseBackNode first purge entries whose objects Unity has destroyed.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 节点管理
/// 节点预制体以类型名命名，放在页面画布下，显示在页面之上
/// </summary>
public class NodeManager
{
    /// <summary> 已打开的节点，按打开先后排列 </summary>
    private static readonly List<Node> openNodes = new List<Node>();

    /// <summary> 可被返回键关闭的节点，按打开先后排列 </summary>
    private static readonly List<Node> backNodes = new List<Node>();

    /// <summary>
    /// 打开节点，已打开的节点直接返回并重新调用Open
    /// </summary>
    /// <param name="isPlayAnim">是否播放打开动画(节点没有打开动画，保留参数)</param>
    /// <param name="isCloseOther">是否关闭其他节点(调用方都不关闭，保留参数)</param>
    /// <param name="isCanBack">是否可以被返回键关闭</param>
    /// <param name="path">预制体所在的ab包路径</param>
    public static T OpenNode<T>(bool isPlayAnim = true, bool isCloseOther = false, bool isCanBack = false, string path = "") where T : Node
    {
        T node = GetNode<T>();
        if (node)
        {
            // Removed here and appended below so that a reopened node moves to the top; UIAdapt
            // and Init are not run again for it.
            openNodes.Remove(node);
        }
        else
        {
            GameObject go = BundleManager.Instance.GetGameObject(typeof(T).Name, path);
            if (!go)
            {
                LogUtils.Log("找不到节点预制体: " + path + "/" + typeof(T).Name);
                return null;
            }

            FrameworkNecessaryUtils.AttachAndReset(go, PageManager.Instance.transform);
            node = go.GetComponent<T>();
            node.UIAdapt();
            node.Init();
        }

        openNodes.Add(node);
        // Dropped first so the node appears at most once; reopening it with isCanBack false
        // therefore stops the back key from closing it.
        backNodes.Remove(node);
        if (isCanBack)
        {
            backNodes.Add(node);
        }

        node.transform.SetAsLastSibling(); // 显示在最上方
        node.Open();
        return node;
    }

    /// <summary>
    /// 打开浮动节点，不响应返回键
    /// </summary>
    public static T OpenFloatNode<T>(string path) where T : Node
    {
        return OpenNode<T>(true, false, false, path);
    }

    /// <summary>
    /// 关闭节点，节点未打开时不做处理
    /// </summary>
    /// <param name="isPlayAnim">是否播放关闭动画(节点没有关闭动画，保留参数)</param>
    public static void CloseNode<T>(bool isPlayAnim = false) where T : Node
    {
        T node = GetNode<T>();
        if (node)
        {
            node.Close();
        }
    }

    /// <summary>
    /// 获取已打开的节点，未打开时返回null
    /// </summary>
    public static T GetNode<T>() where T : Node
    {
        RemoveDestroyedNodes();
        // Searches from the newest entry, so among several open nodes matching T (subclasses also
        // match through as), the last one opened wins.
        for (int i = openNodes.Count - 1; i >= 0; i--)
        {
            T node = openNodes[i] as T;
            if (node)
            {
                return node;
            }
        }

        return null;
    }

    /// <summary>
    /// 返回键：只作用于最上方的节点，它可被返回键关闭时关闭它，否则(或没有节点时)返回false
    /// </summary>
    public static bool CloseBackNode()
    {
        RemoveDestroyedNodes();
        // Only the top node is checked, so a back-closable node lying under a non-closable one
        // stays open.
        if (openNodes.Count == 0 || !backNodes.Contains(openNodes[openNodes.Count - 1]))
        {
            return false;
        }

        openNodes[openNodes.Count - 1].Close();
        return true;
    }

    /// <summary>
    /// 节点关闭时移出列表
    /// </summary>
    public static void RemoveNode(Node node)
    {
        openNodes.Remove(node);
        backNodes.Remove(node);
    }

    /// <summary>
    /// 已被销毁的节点(如场景销毁)视为未打开
    /// </summary>
    private static void RemoveDestroyedNodes()
    {
        openNodes.RemoveAll(node => !node);
        backNodes.RemoveAll(node => !node);
    }
}
