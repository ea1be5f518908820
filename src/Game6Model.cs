/// <summary>
/// Keeps the current round's settings for this game, replacing them on each refresh unless a
/// hot-fix handler takes the call.
/// </summary>
public class Game6Model : GameModelBase
{
    public Game6RoundConfig currentConfig;//当前轮次数据Game6RoundConfig


    public Game6Model(GameRoundConfig config, SingleGameBase page) : base(config, page)
    {

    }

    public override void RefreshRoundData(GameRoundConfig roundConfig)
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix(roundConfig);
            // Returning here leaves currentConfig at its previous value.
            return;
        }
        // Throws InvalidCastException if the config is not a Game6RoundConfig.
        currentConfig = (Game6RoundConfig)roundConfig;
    }
}
