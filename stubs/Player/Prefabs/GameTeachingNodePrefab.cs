// Stand-in for an editor-made prefab: GameTeachingNode (bundle "UIResources/Node"), rebuilt with only the
// GameTeachNode holder under which the node puts the teaching it loads.
using UnityEngine;
using static Player.Kit;

namespace Player
{
    public static class GameTeachingNodePrefab
    {
        public static GameObject Build()
        {
            var root = Panel("GameTeachingNode", null);
            root.AddComponent<GameTeachingNode>().GameTeachNode = Panel("GameTeachNode", root);
            return root;
        }
    }
}
