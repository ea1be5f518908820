// Stand-in for the Unity engine (UnityEngine): the global random number generator.
namespace UnityEngine
{
    public static class Random
    {
        private static System.Random s_Random = new System.Random();

        /// <summary>
        /// Seeds the generator, so the same seed gives the same sequence.
        /// </summary>
        public static void InitState(int seed)
        {
            s_Random = new System.Random(seed);
        }

        /// <summary>
        /// min is inclusive, max exclusive; equal bounds give min. With max below min the result
        /// lies in (max, min], as in Unity.
        /// </summary>
        public static int Range(int min, int max)
        {
            if (min < max)
            {
                return s_Random.Next(min, max);
            }

            if (min > max)
            {
                return (int)(min - s_Random.NextInt64((long)min - max));
            }

            return min;
        }

        /// <summary>
        /// Both bounds are inclusive.
        /// </summary>
        public static float Range(float min, float max)
        {
            // Next() gives 0 .. int.MaxValue - 1, so dividing by that top value can reach 1.
            double t = s_Random.Next() / (double)(int.MaxValue - 1);
            return (float)(min + (max - min) * t);
        }
    }
}
