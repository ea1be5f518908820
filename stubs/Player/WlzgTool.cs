// Stand-in for the Android host app: the Java class that EternalGameObject calls through AndroidJavaClass.
// It tells Unity which game and level to open, and takes the settle report, the back press and the close.
using System.Collections.Generic;

namespace com.rensavel.wlzgchild
{
    public static class WlzgTool
    {
        /// <summary>What the player was started with ("gameId+level"), "" when nothing.</summary>
        public static string TargetGameInfo = "";

        /// <summary>Every settle report received, oldest first.</summary>
        public static readonly List<string> Settles = new List<string>();

        public static int BackPresses;

        public static bool Closed;

        public static string getTargetGameInfo()
        {
            return TargetGameInfo;
        }

        public static void GanmeSettleInfo(string json)
        {
            Settles.Add(json);
            System.Console.WriteLine("host: settle " + json);
        }

        public static void gameBackPress()
        {
            BackPresses++;
            System.Console.WriteLine("host: back");
        }

        public static void closeUnity()
        {
            Closed = true;
            System.Console.WriteLine("host: close");
        }
    }
}
