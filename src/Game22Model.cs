/*
 * Holds the current round's config as a Game22RoundConfig and resets the current game's map data.
 */
using UnityEngine;
using UnityEngine.UI;

public class Game22Model : GameModelBase
{
    public Game22RoundConfig currentConfig;

    public Game22Model(GameRoundConfig config, SingleGameBase page) : base(config, page)
    {

    }
    public override void RefreshRoundData(GameRoundConfig roundConfig)
    {
        // Throws InvalidCastException for any config that is not a Game22RoundConfig; null is
        // stored as is.
        currentConfig = (Game22RoundConfig)roundConfig;
    }

    public void RefreshCurrentRoundTargetItems()
    {
        var game = ((Game22Node)currentGame);
        // Emptied first, so earlier entries are gone before the map data is refreshed.
        game.map.currentBombItems.Clear();
        game.map.RefreshMapData();
    }
}
