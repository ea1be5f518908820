/*
 * Holds a game's config and its running counts of right and wrong answers, rounds and score. It
 * also derives bonus scores from the unused wrong allowance and the remaining time.
 * GetNextRoundConfig steps through the level's round list and decodes each round into the one
 * shared round config object.
 */
using System;
using LitJson;
using UnityEngine;

public abstract class GameModelBase : HotFixBase {
    public SingleGameBase currentGame;

    public GameConfig gameConfig;

    public int currentRoundIndex = 0;
    public int allRightCount;
    public int allWrongCount;

    public int curRoundRightCount;
    public int curRoundWrongCount;
    public int rightRoundCount;

    public int currentScore;

    public GameModelBase(GameRoundConfig roundConfig, SingleGameBase page) {
        currentGame = page;
        // GameConfig reads the page's gameId and gameLevel, so those must be set before the model
        // is built, as GameInit does.
        this.gameConfig = new GameConfig(currentGame.gameId, currentGame.gameLevel, roundConfig);

        // This call runs the subclass override before the subclass constructor body, so the
        // override cannot rely on state that constructor sets.
        RefreshRoundData(roundConfig);
    }

    public GameRoundConfig GetNextRoundConfig() {
        if (CheckHotFixMethod()) { return (GameRoundConfig)InvokeHotFix();}
        try {
            int gameId = gameConfig.commonConfig.gameId;
            var modeConfig = gameConfig.allTypeRoundConfigs[GameMode.GAME_MODE_FREE];
            // currentRoundIndex is advanced before the lookup and stays advanced if the lookup
            // fails; any exception in this block is logged and turns into a null result.
            gameConfig.roundConfig.roundId = int.Parse(gameConfig.commonConfig.allRoundByLevel[++currentRoundIndex]);
            JsonData data = MiscUtils.MathJsonByIndex(modeConfig, gameConfig.roundConfig.roundId.ToString(),0,false);
            if (data != null) {
                gameConfig.roundConfig.DecodeJsonData(data,gameConfig.roundConfig.roundId);
                return gameConfig.roundConfig;
            }
            else {
                LogUtils.LogError(string.Format("无指定回合config数据：gameId：{0}，roundId：{1}", gameId, gameConfig.roundConfig.roundId));
                return null;
            }

        }
        catch (Exception ex) {
            LogUtils.LogError(ex.ToString());
            return null;
        }
    }

    public abstract void RefreshRoundData(GameRoundConfig roundConfig);

    public int GetSurplusErrorScore() {
        if (CheckHotFixMethod()) { return (int)InvokeHotFix();}
        if (allWrongCount >= gameConfig.commonConfig.maxWrongCount) { return 0; }
        // Example: maxWrongCount 5, 2 wrongs and 10 points per unused wrong give 30.
        return (gameConfig.commonConfig.maxWrongCount - allWrongCount) * gameConfig.commonConfig.surplusWrongScore;
    }

    public int GetSurplusTimeScore() {
        if (CheckHotFixMethod()) { return (int)InvokeHotFix();}
        // Remaining time is multiplied by the per-unit score, and the int cast truncates the
        // result toward zero.
        return (int)(currentGame.gameRoot.gameCommonPnl.GetCurrentTime() * gameConfig.commonConfig.surplusTimeScore);
    }

}
