// Stand-in for the Unity engine (UnityEngine): saved preferences, kept in memory for the run.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, int> s_Ints = new Dictionary<string, int>();

        public static bool HasKey(string key)
        {
            return s_Ints.ContainsKey(key);
        }

        public static void SetInt(string key, int value)
        {
            s_Ints[key] = value;
        }

        public static int GetInt(string key, int defaultValue)
        {
            int value;
            return s_Ints.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static int GetInt(string key)
        {
            return GetInt(key, 0);
        }

        public static void DeleteAll()
        {
            s_Ints.Clear();
        }
    }
}
