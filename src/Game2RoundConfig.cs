/*
 * Reads one round's settings from JSON, where every number arrives as a string and a missing key
 * reads as "0"; int.Parse throws on non-integer text.
 */
using LitJson;
using System.Collections.Generic;

public class Game2RoundConfig : GameRoundConfig
{
    public int passId;
    public int elementShapeCount, elementColorCount, elementCount;
    public List<int> exchangeTimeRange;
    public int exchangeReductionTime;
    public int helpAutoDisposeCount;

    public override void DecodeJsonData(JsonData json, int roundId)
    {
        passId = int.Parse(json.TryGetString("Level", "0"));
        elementShapeCount = int.Parse(json.TryGetString("ElementShapeCount", "0"));
        elementColorCount = int.Parse(json.TryGetString("ElementColorCount", "0"));
        elementCount = int.Parse(json.TryGetString("ElementCount", "0"));
        curRoundTargetCount = int.Parse(json.TryGetString("TargetNumber", "0"));
        // ExchangeTimeRange is comma-separated, so "10,4" gives [10, 4]; Game2Timer uses element 1
        // as the floor for the shrinking interval. A missing key yields "", and int.Parse throws.
        exchangeTimeRange = new List<string>(json.TryGetString("ExchangeTimeRange", "").Split(',')).ConvertAll(x => int.Parse(x));
        exchangeReductionTime = int.Parse(json.TryGetString("ExchangeReductionTime", "0"));
        helpAutoDisposeCount = int.Parse(json.TryGetString("HelpAutoDisposeCount", "0"));
    }
}
