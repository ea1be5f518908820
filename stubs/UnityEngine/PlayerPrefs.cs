// Stand-in for the Unity engine (UnityEngine): saved preferences, kept in memory for the run. The scripts only
// set a key and ask whether it is there, so only the keys are kept.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private static readonly HashSet<string> s_Keys = new HashSet<string>();

        public static bool HasKey(string key)
        {
            return s_Keys.Contains(key);
        }

        public static void SetInt(string key, int value)
        {
            s_Keys.Add(key);
        }
    }
}
