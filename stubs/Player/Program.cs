// Stand-in for the Unity player and the Android host: starts the main scene with the host's
// "gameId+level" (or nothing), then reads the player's commands from standard input, one a line, until
// the end of input, `quit`, or the host closes Unity.
using System;

namespace Player
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            MainScene.Boot(args.Length > 0 ? args[0] : "");
            string line;
            while (!MainScene.Closed && (line = Console.ReadLine()) != null)
                if (!Commands.Run(line)) break;
        }
    }
}
