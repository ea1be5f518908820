/// <summary>
/// Keeps the current round configuration for this game, replacing it on each refresh unless a
/// hot-fix handler takes over.
/// </summary>
public class Game11Model : GameModelBase {
    public Game11RoundConfig currentConfig;
    public Game11Model(GameRoundConfig config,SingleGameBase page) : base(config,page)
    {
    }
    public override void RefreshRoundData(GameRoundConfig roundConfig)
    {
	    if (CheckHotFixMethod())
	    {
		    InvokeHotFix(new object[] { roundConfig });
		    return;
	    }
        // The cast throws InvalidCastException when the config passed in is not a
        // Game11RoundConfig.
        currentConfig = (Game11RoundConfig)roundConfig;
    }
    
}
