/*
 * Reads one round's map id, first number and step from its JSON entry; a missing key parses as 0
 * and a non-numeric value throws.
 */
using LitJson;
using UnityEngine;

public class Game11RoundConfig : GameRoundConfig {

    public int mapId;//地图
    public int startingNumber;//开始数字
    public int eequidiffer;//等差

    public override void DecodeJsonData(JsonData json, int roundId) {
        roundId = int.Parse(json.TryGetString("RoundId", "0"));
        mapId = int.Parse(json.TryGetString("SideLength", "0"));

        startingNumber = int.Parse(json.TryGetString("StartingNumber", "0"));
        eequidiffer = int.Parse(json.TryGetString("Eequidiffer", "0"));
    }

}
