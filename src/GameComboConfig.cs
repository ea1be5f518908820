using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// 连击的配置基类
/// </summary>
public class GameComboConfig
{
    // 游戏连击次数节点集合
    public List<int> comboCount = new List<int>();

    // 游戏保持连击的时间节点集合
    public List<float> comboClearTime = new List<float>();

    // 游戏保持连击的分数比例集合
    public List<float> scoreRatio = new List<float>();

    /// <summary>
    /// 当前连击的大节点
    /// 使用时+1
    /// </summary>
    public int count;
}
