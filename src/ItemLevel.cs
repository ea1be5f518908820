/// <summary>
/// 数独格子的等级，ItemOne 为 0。
/// </summary>
public enum ItemLevel
{
    ItemOne = 0,
    ItemTwo
}
