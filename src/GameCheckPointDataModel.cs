/*
 * Base model for one checkpoint, holding click counters, play time, the config and the owning
 * game. The constructor stores both references before calling the virtual RefreshRoundData. A
 * subclass override therefore runs with gameConfig already set, but before the subclass
 * constructor body has run.
 */
using UnityEngine;
using LitJson;

// 数据模型基类
public class GameCheckPointDataModel : HotFixBase
{
    public float playTime; // 以时计算的计时
    public int rightCount; // 点击正确的次数
    public int wrongCount; // 点击错误的次数
    public GameConfig gameConfig; // 配置数据的存储类
    public SingleGameBase currentGame; // 当前游戏类的引用
    public int targetCount; // 点击次数目标 跟随配置

    public GameCheckPointDataModel(GameConfig config, SingleGameBase page)
    {
        this.currentGame = page;
        this.gameConfig = config;
        RefreshRoundData(gameConfig.roundConfig);
    }

    public virtual void RefreshRoundData(GameRoundConfig roundConfig)
    {
    }
}
