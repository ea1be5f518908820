/*
 * Holds the sorting game's round data: the current round config and the colours Game2Node draws
 * for the round.
 */
using System.Collections.Generic;
using UnityEngine;

public class Game2Model : GameModelBase
{
    public Game2RoundConfig currentConfig;//当前轮次数据Game2RoundConfig

    //本轮元素可用的颜色
    public List<Color> allColors = new List<Color>();

    public Game2Model(GameRoundConfig config, SingleGameBase page) : base(config, page)
    {

    }

    public override void RefreshRoundData(GameRoundConfig roundConfig)
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix(roundConfig);
            return;
        }
        // The cast throws if the config is not a Game2RoundConfig.
        currentConfig = (Game2RoundConfig)roundConfig;
    }
}
