/*
 * Reads one round's settings from a JSON row. Each key is fetched as a string with "0" as the
 * fallback and parsed with int.Parse, which throws on non-numeric text.
 */
using LitJson;

public class Game6RoundConfig : GameRoundConfig
{
    public int passID;
    public int targetMin;
    public int targetMax;
    public int formTargetCount;
    public int interfereCount;
    public int mapConfigId;
    public int isRefresh;

    public override void DecodeJsonData(JsonData json, int roundId)
    {
        passID = int.Parse(json.TryGetString("RoundId", "0"));
        targetMin = int.Parse(json.TryGetString("TargetMin", "0"));
        targetMax = int.Parse(json.TryGetString("TargetMax", "0"));
        formTargetCount = int.Parse(json.TryGetString("FormTargetCount", "0"));
        interfereCount = int.Parse(json.TryGetString("InterfereCount", "0"));
        mapConfigId = int.Parse(json.TryGetString("MapConfigId", "0"));
        // TargetNumber fills the inherited curRoundTargetCount, the number of correct answers at
        // which IsRoundOver ends a round.
        curRoundTargetCount = int.Parse(json.TryGetString("TargetNumber", "0"));
        isRefresh = int.Parse(json.TryGetString("IsRefresh", "0"));
    }
}
