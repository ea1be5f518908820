// Stand-in for an editor-made prefab: SingleGame6 (bundle "Game/SingleGame/SingleGame6/Prefab"), rebuilt with
// only what Game6Node, Game6MapManager and Game6Item look up or bind: the theme (a ConfigHandler with one sprite
// config of two themes on the background), the target number with its animations, the right and wrong images,
// the map with its grid as child 0, and the tile template (inside an inactive holder, so its clones are active
// and its page link survives Instantiate), blank art.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static Player.Kit;

namespace Player
{
    public static class SingleGame6Prefab
    {
        public static GameObject Build()
        {
            var root = Panel("SingleGame6", null);
            var node = root.AddComponent<Game6Node>();
            ThemedBackground(root, "Game6Bg");
            node.colors = new List<Color> { new Color(0.9f, 0.4f, 0.3f), new Color(0.3f, 0.6f, 0.9f), new Color(0.4f, 0.8f, 0.4f) };

            var target = UI("Target", root, 300, 200);
            node.TargetAnim = Scales(target, 0.2f, 0.3f);
            node.targetNumTxt = Text("TargetNum", target, "0");
            node.targetTextCa = Scale(node.targetNumTxt.gameObject, 0.1f, Vector3.one, Vector3.one * 1.2f, Vector3.one);

            node.RightImg = Hidden(Image("RightImg", root, "Game6Right", 400, 400).gameObject);
            Flash(node.RightImg, 0.6f, 0.8f, 1);
            node.WrongImg = Hidden(Image("WrongImg", root, "Game6Wrong", 400, 400).gameObject);
            node.FaceImg = Image("FaceImg", root, "Game6Face", 200, 200).gameObject;

            var map = UI("Map", root, 1000, 1000);
            var manager = map.AddComponent<Game6MapManager>();
            manager.page = node;
            manager.gridGroup = Panel("Grid", map).AddComponent<GridLayoutGroup>();
            manager.gridGroup.constraint = GridLayoutGroup.Constraint.FixedColumnCount;
            node.mapManager = manager;

            var item = Button("Game6Item", Hidden(UI("Templates", root)), null);
            var tile = item.AddComponent<Game6Item>();
            tile.page = node;
            tile.scaleAnim = Scales(item, 0.2f, 0.3f);
            tile.Item = UI("Item", item, 200, 200);
            tile.ItemAnim = Shake(tile.Item, 0.1f);
            tile.ItemBg = Image("ItemBg", tile.Item, "Game6ItemBg", 200, 200);
            tile.numTxt = Text("Num", tile.Item, "", 200, 200);
            tile.hit = Image("Hit", tile.Item, "Game6Hit", 200, 200);
            Flash(Hidden(tile.hit.gameObject), 0.3f, 0.8f, 1);
            tile.imageColor = new Color(0.6f, 0.6f, 0.6f);
            tile.textColor = new Color(1f, 0.9f, 0.2f);
            manager.game17ItemPf = tile;
            return root;
        }

        /// <summary>Scale entry 0 shrinks away, entry 1 pops in.</summary>
        private static CommonAnimationNew Scales(GameObject go, float outTime, float inTime)
        {
            var anim = go.AddComponent<CommonAnimationNew>();
            anim.scaleAnimationList.Add(ScaleEntry(outTime, 1, 0));
            anim.scaleAnimationList.Add(ScaleEntry(inTime, 0, 1));
            return anim;
        }
    }
}
