/*
 * Builds the configuration for one game id and level in the mode set on SingleGameManager. It
 * loads that mode's level table and round table, picks the row whose Level equals the level, and
 * decodes the shared settings and star thresholds. It then decodes the level's first round into
 * the GameRoundConfig the caller passes in. Each method first asks the hot-fix hook whether to
 * hand over. Any exception in the constructor shows an alert tip and is logged, leaving the fields
 * not yet assigned null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;
using UnityEngine;

/// <summary>
/// 游戏配置数据
/// 基类
/// </summary>
public class GameConfig : HotFixBase
{
    /// <summary>
    /// 通用配置数据
    /// </summary>
    public GameCommonConfig commonConfig;

    /// <summary>
    /// 轮次配置数据
    /// </summary>
    public GameRoundConfig roundConfig;

    public GameDataToStarConfig gameDataToStarConfig; // GameData下通关数据转换星星的配置

    /// <summary>
    /// 存储所有游戏类型的GameConfig表数据，e.g: 简单、普通、困难
    /// </summary>
    public Dictionary<GameMode, JsonData> allTypeGameConfigs = new Dictionary<GameMode, JsonData>();

    /// <summary>
    /// 存储所有游戏类型的RoundConfig表数据
    /// </summary>
    /// <typeparam name="GameMode">e.g: 简单 ...</typeparam>
    /// <typeparam name="JsonData"></typeparam>
    /// <returns></returns>
    public Dictionary<GameMode, JsonData> allTypeRoundConfigs = new Dictionary<GameMode, JsonData>();


    public GameConfig(int gameId, int gameLevel, GameRoundConfig gameRoundConfig)
    {
        // With the HotFixBase shown, this check returns false, so the code below always runs.
        if (CheckHotFixMethod())
        {
            InvokeHotFix(gameId, gameLevel, gameRoundConfig);
            return;
        }

        try
        {
            GameMode configType = SingleGameManager.Instance.gameMode;
            RefreshAllJsonData(gameId, configType);

            // 通用表
            commonConfig =
                DecodeCommonConfig(MiscUtils.MathJsonByIndex(allTypeGameConfigs[configType],
                    $"{gameLevel}", "Level"));
            // The level count is the number of rows in this mode's table, not the largest Level
            // value.
            commonConfig.maxLevel = allTypeGameConfigs[configType].Count;
            commonConfig.gameId = gameId;
            commonConfig.gameLevel = gameLevel;

            gameDataToStarConfig = new GameDataToStarConfig(gameId, gameLevel);

            // 轮次表 第一关数据
            int roundId = int.Parse(commonConfig.allRoundByLevel[0]);
            JsonData roundConfigData = MiscUtils.MathJsonByIndex(allTypeRoundConfigs[configType], $"{roundId}");
            // The caller's object is filled in place, so its subclass's DecodeJsonData override
            // reads the round row.
            roundConfig = gameRoundConfig;
            roundConfig.DecodeJsonData(roundConfigData, roundId);
        }
        catch (Exception e)
        {
            TipManager.Instance.OpenTip(TipType.AlertTip, "数据加载异常！");
            LogUtils.LogError($"游戏配置表读取异常：{e}", true);
        }
    }

    /// <summary>
    /// 读取所有难度对应的数据
    /// </summary>
    private void RefreshAllJsonData(int gameId, GameMode configType)
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix(gameId, configType);
            return;
        }

        // 游戏配置表
        JsonData gameConfigData =
            SingleGameManager.Instance.GetGameJsonDataByGameId($"Game{gameId}_{(int) configType}Config", gameId);
        if (gameConfigData != null)
        {
            // A found table replaces any earlier one for the mode. A missing table keeps the old
            // entry, or leaves none, in which case the constructor's lookup throws and is caught.
            if (!allTypeGameConfigs.ContainsKey(configType))
                allTypeGameConfigs.Add(configType, gameConfigData);
            else allTypeGameConfigs[configType] = gameConfigData;
        }

        // 轮次配置表
        JsonData roundConfigData =
            SingleGameManager.Instance.GetGameJsonDataByGameId($"Game{gameId}_{(int) configType}PassConfig", gameId);
        if (roundConfigData != null)
        {
            if (!allTypeRoundConfigs.ContainsKey(configType))
                allTypeRoundConfigs.Add(configType, roundConfigData);
            else allTypeRoundConfigs[configType] = roundConfigData;
        }
    }

    private GameCommonConfig DecodeCommonConfig(JsonData json)
    {
        if (CheckHotFixMethod())
        {
            return (GameCommonConfig) InvokeHotFix(json);
        }

        GameCommonConfig gameCommonConfig = new GameCommonConfig();
        string allRoundByLevel = json.TryGetString("PassRound");
        // With no PassRound, every other field keeps its default and both score maps stay null.
        if (!string.IsNullOrEmpty(allRoundByLevel))
        {
            string[] allRound = allRoundByLevel.Split(',');
            gameCommonConfig.allRoundNum = allRound.Length;
            gameCommonConfig.allRoundByLevel = new List<string>(allRound);
            gameCommonConfig.gameTime = json.TryGetInt("GameTime");
            gameCommonConfig.maxWrongCount = json.TryGetInt("ErrorTimes");
            gameCommonConfig.isTeach = json.TryGetInt("Teach");
            // A missing target score becomes -1.
            gameCommonConfig.targetScore = json.TryGetInt("TargetScore", -1);
            gameCommonConfig.surplusTimeScore = json.TryGetInt("SurplusTimeAddScore");
            gameCommonConfig.surplusWrongScore = json.TryGetInt("SurplusErrorToScore");
            gameCommonConfig.failSwitch = json.TryGetBoolBy_1_0("FailSwitch");
            // 点击正确翻转卡牌增加分数的配置
            gameCommonConfig.clickRightScoreDic = new Dictionary<int, int>();
            // Scores are "type:score" pairs joined by '|', e.g. "1:10|2:20" gives {1:10, 2:20}. A
            // plain "5" gives {-1:5}, meaning any type, and a missing value gives {-1:0}. A
            // repeated type or a non-number throws, and the constructor catches it.
            string clickRightScore = json.TryGetString("ClickRightScore", "0");
            if (clickRightScore.Contains(":"))
            {
                string[] entries = clickRightScore.Split('|');
                foreach (var entry in entries)
                {
                    string[] typeAndScore = entry.Split(':');
                    gameCommonConfig.clickRightScoreDic.Add(int.Parse(typeAndScore[0]), int.Parse(typeAndScore[1]));
                }
            }
            else
            {
                gameCommonConfig.clickRightScoreDic.Add(-1, int.Parse(clickRightScore));
            }

            // 点击错误翻转卡牌增加分数的配置
            gameCommonConfig.clickWrongScoreDic = new Dictionary<int, int>();
            // Same format and rules as the right-click scores above.
            string clickWrongScore = json.TryGetString("ClickWrongScore", "0");
            if (clickWrongScore.Contains(":"))
            {
                string[] entries = clickWrongScore.Split('|');
                foreach (var entry in entries)
                {
                    string[] typeAndScore = entry.Split(':');
                    gameCommonConfig.clickWrongScoreDic.Add(int.Parse(typeAndScore[0]), int.Parse(typeAndScore[1]));
                }
            }
            else
            {
                gameCommonConfig.clickWrongScoreDic.Add(-1, int.Parse(clickWrongScore));
            }
        }

        return gameCommonConfig;
    }
}


/// <summary>
/// 通用配置信息
/// </summary>
public class GameCommonConfig
{
    public int gameId; // 游戏id，所属的游戏
    public int gameLevel; // 游戏等级
    public int maxLevel; // 游戏最大等级
    /// <summary>
    /// Set to the number of comma-separated entries in PassRound.
    /// </summary>
    public int allRoundNum; // 游戏通关所需总轮次 ：从0计算
    public int gameTime; // 游戏时间
    public int maxWrongCount; // 错误次数上限次数
    public List<string> allRoundByLevel; // 游戏包含的总轮次 

    public int targetScore; //目标得分；小于零代表难度不存在上限时间；
    public int levelUpScore; // 游戏得星的分数门槛
    public int surplusTimeScore; // 剩余时间多少换算积分
    public int surplusWrongScore; // 剩余错误次数多少换算积分
    public int isTeach; // 是否为教学
    public bool failSwitch; // 是否有失败得分条件
    public Dictionary<int, int> clickRightScoreDic; // 点击正确的情况下翻转卡牌的分数的map,  key 可能为 游戏类型 或者是 -1(不区分游戏类型)
    public Dictionary<int, int> clickWrongScoreDic; // 点击错误的情况下翻转卡牌的分数的map
}

public class GameDataToStarConfig
{
    public int scoreToStar1;
    public int scoreToStar2;
    public int scoreToStar3;
    public int timeToStar1;
    public int errorToStar1;
    public int timeToStar2;
    public int errorToStar2;

    /// <summary>
    /// Reads the row matching the level from the game's "Game&lt;id&gt;ScoreToStar" table; fields
    /// missing from the row get TryGetInt's default.
    /// </summary>
    public GameDataToStarConfig(int gameId, int level)
    {
        // 收集所有的游戏通关数据转换星星的配置
        JsonData configJson =
            SingleGameManager.Instance.GetGameJsonDataByGameId($"Game{gameId}ScoreToStar", gameId);
        JsonData levelConfigJson = MiscUtils.MathJsonByIndex(configJson, $"{level}", "Level");
        scoreToStar1 = levelConfigJson.TryGetInt("Star1Score");
        scoreToStar2 = levelConfigJson.TryGetInt("Star2Score");
        scoreToStar3 = levelConfigJson.TryGetInt("Star3Score");
        timeToStar1 = levelConfigJson.TryGetInt("Star1Time");
        errorToStar2 = levelConfigJson.TryGetInt("Star2Error"); 
        timeToStar2 = levelConfigJson.TryGetInt("Star2Time");
        errorToStar1 = levelConfigJson.TryGetInt("Star1Error"); 
    }
}
