/*
 * Game model that keeps the current round's settings. RefreshRoundData casts the base config to
 * Game1RoundConfig, so any other config type throws InvalidCastException.
 */
using Games.SingleGameNodes.Game1.V;

namespace Games.SingleGameNodes.Game1.M
{
    public class Game1Model : GameModelBase
    {
        public Game1RoundConfig RoundConfig { get; set; }
        public Game1Model(GameRoundConfig config, SingleGameBase page) : base(config, page)
        {
        }
        public override void RefreshRoundData(GameRoundConfig roundConfig)
        {
            RoundConfig = (Game1RoundConfig)roundConfig;
        }
    }
}
