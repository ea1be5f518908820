// Stand-in for the app's asset bundles of prefabs: registers each placeholder prefab factory for the bundle
// path and name that the scripts load it by.
using System;
using UnityEngine;

namespace Player
{
    public static class Prefabs
    {
        private static bool registered;

        public static void RegisterAll()
        {
            if (registered) return;
            registered = true;
            Register("UIResources/Page", "StartPage", StartPagePrefab.Build);
            Register("UIResources/Node", "GameLevelSelectNode", GameLevelSelectNodePrefab.Build);
            Register("UIResources/Node", "SingleGameRootNode", SingleGameRootNodePrefab.Build);
            Register("UIResources/Tip", "SimpleTip", () => TipPrefabs.Build("SimpleTip"));
            Register("UIResources/Tip", "AlertTip", () => TipPrefabs.Build("AlertTip"));
        }

        private static void Register(string bundlePath, string name, Func<GameObject> factory)
        {
            AssetBundle.RegisterPrefab(bundlePath, name, factory);
        }
    }
}
