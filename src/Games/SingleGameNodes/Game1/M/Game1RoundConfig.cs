/*
 * Reads one round's settings from a JSON object into integer and boolean properties, after the
 * base class decodes its own fields. Each value is read as a string with a fallback of "0", so a
 * missing key gives zero or false.
 */
using System.Linq;
using LitJson;

namespace Games.SingleGameNodes.Game1.M
{
    public class Game1RoundConfig : GameRoundConfig
    {
        //下面这些字段需要 服务器那边的出题器把值给到这边的Model类
        public int RoundId { get; set; }
        public int ColorCount { get; set; }
        public int TextureCount { get; set; }
        public int ItemCount { get; set; }
        public int ClockwiseItemCount { get; set; }
        public int CounterclockwiseItemCount { get; set; }
        public int[] DifferentType { get; set; }
        public bool IsRefresh { get; private set; }
        public override void DecodeJsonData(JsonData json, int roundID)
        {
            base.DecodeJsonData(json, roundID);

            // Sets the inherited per-round target count from the TargetNumber key.
            curRoundTargetCount = int.Parse(json.TryGetString("TargetNumber", "0"));

            // int.Parse throws FormatException when a key holds text that is not an integer.
            RoundId = int.Parse(json.TryGetString("RoundId", "0"));
            ColorCount = int.Parse(json.TryGetString("ColorCount", "0"));
            TextureCount = int.Parse(json.TryGetString("TextureCount", "0"));
            ItemCount = int.Parse(json.TryGetString("ItemCount", "0"));
            ClockwiseItemCount = int.Parse(json.TryGetString("ClockwiseItemCount", "0"));
            CounterclockwiseItemCount = int.Parse(json.TryGetString("CounterclockwiseItemCount", "0"));
            // A comma-separated list such as "1,3" becomes [1, 3], and a missing key gives [0].
            DifferentType = json.TryGetString("DifferentType", "0").Split(',').Select(int.Parse).ToArray();
            // Only the exact value 1 turns refresh on; any other integer leaves it false.
            IsRefresh = int.Parse(json.TryGetString("IsRefresh","0")) == 1;
        }
    }
}
