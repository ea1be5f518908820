/// <summary>
/// 游戏模式：决定读取哪一套配置表，自由模式读 Game{id}_1Config、Game{id}_1PassConfig。
/// </summary>
public enum GameMode
{
    GAME_MODE_FREE = 1
}
