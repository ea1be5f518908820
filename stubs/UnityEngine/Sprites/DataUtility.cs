// Stand-in for the Unity engine (UnityEngine.Sprites): sprite data for mesh building.
namespace UnityEngine.Sprites
{
    public static class DataUtility
    {
        /// <summary>
        /// The sprite's outer texture coordinates (xMin, yMin, xMax, yMax). Sprites here are blank and fill their
        /// whole texture: (0, 0, 1, 1).
        /// </summary>
        public static Vector4 GetOuterUV(Sprite sprite)
        {
            return new Vector4(0, 0, 1, 1);
        }
    }
}
