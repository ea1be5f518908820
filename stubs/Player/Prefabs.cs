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
            Register("UIResources/Node", "GameSettleNode", GameSettleNodePrefab.Build);
            Register("UIResources/Node", "GameMenuNode", GameMenuNodePrefab.Build);
            Register("UIResources/Node", "GameStartCountDownNode", GameStartCountDownNodePrefab.Build);
            Register("UIResources/Node", "GameTeachingNode", GameTeachingNodePrefab.Build);
            Register("GameTeaching", "Game11Teaching", () => GameTeachingPrefab.Build("Game11Teaching"));
            Register("Game/SingleGame/SingleGame1/Prefab", "SingleGame1", SingleGame1Prefab.Build);
            Register("Prefab/GameTeaching/Game1", "Game1Teaching", Game1TeachingPrefab.Build);
            Register("UIResources/Tip", "SimpleTip", () => TipPrefabs.Build("SimpleTip"));
            Register("UIResources/Tip", "AlertTip", () => TipPrefabs.Build("AlertTip"));
            Register("Game/SingleGame/SingleGame6/Prefab", "SingleGame6", SingleGame6Prefab.Build);
            Register("Prefab/GameTeaching/Game6", "Game6Teaching", Game6TeachingPrefab.Build);
            Register("Game/SingleGame/SingleGame7/Prefab", "SingleGame7", SingleGame7Prefab.Build);
            Register("Prefab/GameTeaching/Game7", "Game7Teaching", Game7TeachingPrefab.Build);
            Register("Game/SingleGame/SingleGame11/Prefab", "SingleGame11", SingleGame11Prefab.Build);
            Register("Game/SingleGame/SingleGame22/Prefab", "SingleGame22", SingleGame22Prefab.Build);
            Register("Game/SingleGame/SingleGame2/Prefab", "SingleGame2", SingleGame2Prefab.Build);
            Register("Prefab/GameTeaching/Game2", "Game2Teaching", Game2TeachingPrefab.Build);
        }

        private static void Register(string bundlePath, string name, Func<GameObject> factory)
        {
            AssetBundle.RegisterPrefab(bundlePath, name, factory);
        }
    }
}
