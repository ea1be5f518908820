/// <summary>
/// 分门别类的元素类型：四周的目标元素，中间待分类的元素。
/// </summary>
public enum Game2ItemType
{
    TargetElement,
    CenterElement
}
