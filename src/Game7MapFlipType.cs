/// <summary>
/// 地图翻转方式，数值即配置表 FlipMode 里的值。
/// </summary>
public enum Game7MapFlipType
{
    HorizontalFlip,
    VerticalFlip,
    ClockwiseRotate,
    AnticlockwiseRotate
}
