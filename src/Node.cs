/// <summary>
/// 节点基类
/// 节点由NodeManager打开：首次打开时适配并初始化，每次打开时调用Open，关闭时从界面上销毁
/// </summary>
public class Node : HotFixBaseInheritMono
{
    /// <summary>
    /// 初始化，只在节点首次打开时调用一次
    /// </summary>
    public virtual void Init()
    {
    }

    /// <summary>
    /// 打开，每次打开节点时调用
    /// </summary>
    public virtual void Open()
    {
    }

    /// <summary>
    /// 关闭节点：移出已打开节点列表并销毁
    /// </summary>
    /// <param name="isActiveClose">是否为主动关闭</param>
    public virtual void Close(bool isActiveClose = true)
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix(isActiveClose);
            return;
        }

        NodeManager.RemoveNode(this);
        Destroy(gameObject);
    }

    /// <summary>
    /// 适配UI，在Init之前调用
    /// </summary>
    public virtual void UIAdapt()
    {
    }
}
