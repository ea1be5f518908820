// Stand-in for an editor-made prefab: GameLevelSelectNode (bundle "UIResources/Node"), rebuilt with only the
// fields the node reads: the game's icon, name and type, the level group, and the level item prefab (a button
// with a Text child for its number).
using UnityEngine;
using UnityEngine.UI;
using static Player.Kit;

namespace Player
{
    public static class GameLevelSelectNodePrefab
    {
        public static GameObject Build()
        {
            var root = Panel("GameLevelSelectNode", null);
            var node = root.AddComponent<GameLevelSelectNode>();
            node.gameIcon = UI("GameIcon", root, 200, 200).AddComponent<RawImage>();
            node.gameNameTxt = Text("GameName", root);
            node.gameTypeTxt = Text("GameType", root);
            var group = UI("LevelGroup", root, 1000, 1200);
            var grid = group.AddComponent<GridLayoutGroup>();
            grid.cellSize = new Vector2(180, 180);
            grid.spacing = new Vector2(20, 20);
            node.levelGroup = group.transform;

            var item = Button("LevelItem", null, "LevelItemBg");
            Text("Num", item, "", 180, 180);
            node.itemPrefab = item;
            return root;
        }
    }
}
