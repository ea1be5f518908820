/// <summary>
/// 教学类型
/// </summary>
public enum GameTeachingTypeEnum
{
    Normal
}
