// Stand-in for the Unity engine (UnityEngine): application paths, frame rate and the log callback.
namespace UnityEngine
{
    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static event LogCallback logMessageReceived;

        /// <summary>
        /// Set by the host before the scene starts.
        /// </summary>
        public static string persistentDataPath { get; set; }

        /// <summary>
        /// Set by the host before the scene starts.
        /// </summary>
        public static string streamingAssetsPath { get; set; }

        public static int targetFrameRate { get; set; } = -1;

        /// <summary>
        /// Drops every logMessageReceived subscriber, for a rebuilt scene (EngineLoop.Reset).
        /// </summary>
        internal static void ClearLogHandlers()
        {
            logMessageReceived = null;
        }

        internal static void CallLogCallback(string condition, string stackTrace, LogType type)
        {
            var handler = logMessageReceived;
            if (handler != null)
            {
                handler(condition, stackTrace, type);
            }
        }
    }
}
