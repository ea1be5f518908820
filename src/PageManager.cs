/*
 * Loads a page prefab named after its type from a fixed bundle path, parents it to this canvas and
 * records it as the current page.
 */
using UnityEngine;

/// <summary>
/// 页面管理，挂在根画布上
/// 页面预制体以类型名命名，放在页面ab包中
/// </summary>
public class PageManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so it is null until this component has woken.
    /// </summary>
    public static PageManager Instance;

    private const string PagePath = "UIResources/Page";

    [HideInInspector] // 当前打开的页面
    public Page currentPage;

    private void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// 打开页面
    /// </summary>
    public T OpenPage<T>() where T : Page
    {
        GameObject go = BundleManager.Instance.GetGameObject(typeof(T).Name, PagePath);
        if (!go)
        {
            LogUtils.Log("找不到页面预制体: " + PagePath + "/" + typeof(T).Name);
            return null;
        }

        FrameworkNecessaryUtils.AttachAndReset(go, transform);
        T page = go.GetComponent<T>();
        // The previous page is neither closed nor destroyed here.
        currentPage = page;
        return page;
    }
}
