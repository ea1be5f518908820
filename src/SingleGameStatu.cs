/// <summary>
/// 单机游戏状态
/// </summary>
public enum SingleGameStatu
{
    GamePlaying,
    GameAnimationPlaying,
    GameRoundOver
}
