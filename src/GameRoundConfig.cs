/*
 * Base round settings: DecodeJsonData only records the round id, and curRoundTargetCount starts at
 * 1, which keeps the header's progress division non-zero.
 */
using LitJson;

/// <summary>
/// 每一轮次的游戏配置信息
/// </summary>
public class GameRoundConfig : HotFixBase
{
    public int curRoundTargetCount = 1; // 轮次目标次数，默认值为1
    public int roundId; // 表ID就是轮次ID

    public virtual void DecodeJsonData(JsonData json, int roundId)
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix(json, roundId);
            return;
        }

        this.roundId = roundId;
    }
}
