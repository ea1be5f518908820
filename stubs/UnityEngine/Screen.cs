// Stand-in for the Unity engine (UnityEngine): the screen size and sleep setting.
namespace UnityEngine
{
    public static class Screen
    {
        /// <summary>
        /// Pixels; set by the host.
        /// </summary>
        public static int width { get; set; }

        /// <summary>
        /// Pixels; set by the host.
        /// </summary>
        public static int height { get; set; }

        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
    }
}
