/*
 * Keeps the current round's configuration as a Game7RoundConfig, unless CheckHotFixMethod returns
 * true, in which case InvokeHotFix receives the refresh instead.
 */
using UnityEngine;

public class Game7Model : GameModelBase {
	public Game7RoundConfig currentConfig;
	public Game7Model(GameRoundConfig config, SingleGameBase page) : base(config, page) { }
	public override void RefreshRoundData(GameRoundConfig roundConfig) {
		
		if (CheckHotFixMethod()) {
			InvokeHotFix(new object[] { roundConfig });
		} else {
			// The cast throws InvalidCastException for any other GameRoundConfig subtype, while
			// null passes through and clears currentConfig.
			currentConfig = ((Game7RoundConfig)roundConfig);
		}
	}
}
