// Stand-in for the Unity engine (UnityEngine): Resources. Nothing is held in memory here to unload.
namespace UnityEngine
{
    public static class Resources
    {
        public static void UnloadUnusedAssets()
        {
        }
    }
}
