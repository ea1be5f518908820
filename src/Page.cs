/// <summary>
/// 页面基类，由PageManager打开
/// </summary>
public class Page : HotFixBaseInheritMono
{
}
