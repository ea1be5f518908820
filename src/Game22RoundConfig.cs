/*
 * Parses one round's settings from JSON: observe time, bomb count, layout id, number of board
 * flips, the list of flip modes, and whether modes are drawn at random (1) or in order.
 */
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using LitJson;

public class Game22RoundConfig : GameRoundConfig
{
    public int passId;
    public float observeTime;

    public int bombNum;

    public int mapConfigId;

    public int flipCount;

    public List<int> flipMode;

    public int isRandom;
    /// <summary>
    /// 是否仅刷新地图
    /// </summary>
    public bool isRefresh;

    /// <summary>
    /// 解析传进来的json数据
    /// </summary>
    /// <param name="json"></param>
    /// <param name="roundId"></param>
    public override void DecodeJsonData(JsonData json, int roundId)
    {
        passId = int.Parse(json.TryGetString("RoundId", "0"));
        // InvariantCulture keeps a value like "1.5" parsing the same under any device locale.
        observeTime = float.Parse(json.TryGetString("ObserveTime", "0"), CultureInfo.InvariantCulture);
        bombNum = int.Parse(json.TryGetString("BombNum", "0"));
        mapConfigId = int.Parse(json.TryGetString("MapConfigId", "0"));
        flipCount = int.Parse(json.TryGetString("FlipCount", "0"));
        // Comma-separated mode ids, each cast to Game7MapFlipType by GetNextFlipMode.
        flipMode = new List<string>(json.TryGetString("FlipMode", "").Split(',')).ConvertAll(x => int.Parse(x));
        isRandom = int.Parse(json.TryGetString("IsRandom", "0"));
        isRefresh = json.TryGetBoolBy_1_0("IsRefresh", false);
    }
}
