/// <summary>
/// 提示类型，与提示预制体同名
/// </summary>
public enum TipType
{
    SimpleTip,
    AlertTip
}
