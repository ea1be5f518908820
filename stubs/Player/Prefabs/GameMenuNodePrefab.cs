// Stand-in for an editor-made prefab: GameMenuNode (bundle "UIResources/Node"), rebuilt with only the two
// buttons the menu binds: reset and exit.
using UnityEngine;
using static Player.Kit;

namespace Player
{
    public static class GameMenuNodePrefab
    {
        public static GameObject Build()
        {
            var root = Panel("GameMenuNode", null);
            var node = root.AddComponent<GameMenuNode>();
            node.btnReset = Button("BtnReset", root, "BtnReset");
            node.btnExitGame = Button("BtnExitGame", root, "BtnExitGame");
            return root;
        }
    }
}
