// Stand-in for an editor-made prefab: SingleGame22 (bundle "Game/SingleGame/SingleGame22/Prefab"), rebuilt with
// only what the scripts look up or bind: Game22Node with its map (Game22MapManager with the enter, exit and flip
// CommonAnimation in that order, the grid, the cell template), the right and wrong CommonAnimationNew, a
// ConfigHandler with one two-theme background sprite, and the inactive Game22Item template (flip animation on
// main, state images, four edge lines with dots, the shake animation), blank art.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static Player.Kit;

namespace Player
{
    public static class SingleGame22Prefab
    {
        public static GameObject Build()
        {
            var root = Panel("SingleGame22", null);
            var node = root.AddComponent<Game22Node>();
            ThemedBackground(root, "Game22Bg");

            var mapGo = UI("Map", root, 980, 980);
            var map = mapGo.AddComponent<Game22MapManager>();
            map.page = node;
            var enter = Animation(mapGo);
            enter.point = true;
            enter.pointList = new List<Vector3> { Vector3.right * 1800, Vector3.zero };
            var exit = Animation(mapGo);
            exit.point = true;
            exit.pointList = new List<Vector3> { Vector3.zero, Vector3.right * -1800 };
            Animation(mapGo).angle = true;
            var grid = UI("Grid", mapGo, 980, 980).AddComponent<GridLayoutGroup>();
            grid.constraint = GridLayoutGroup.Constraint.FixedColumnCount;
            map.gridGroup = grid;
            node.map = map;
            map.game7ItemPf = Item(root, node);

            node.RightAnim = Flash(Hidden(Image("RightAnim", root, "RightAnim").gameObject), 1, 0, 1);
            node.WrongAnim = Flash(Hidden(Image("WrongAnim", root, "WrongAnim").gameObject), 1, 0, 1);
            return root;
        }

        /// <summary>A CommonAnimation taking 0.5 seconds a step.</summary>
        private static CommonAnimation Animation(GameObject go)
        {
            var ca = go.AddComponent<CommonAnimation>();
            ca.pointTime = ca.scaleTime = ca.angleTime = ca.alphaTime = 0.5f;
            return ca;
        }

        private static Game22Item Item(GameObject root, Game22Node node)
        {
            var go = Hidden(UI("Game22Item", root, 200, 200));
            var item = go.AddComponent<Game22Item>();
            item.page = node;
            item.main = UI("main", go, 200, 200);
            var flip = Animation(item.main);
            flip.scale = true;
            flip.scaleTime = 0.15f;
            flip.scaleList = new List<Vector3> { Vector3.one, new Vector3(0, 1, 1) };
            item.normal = Image("normal", item.main, "Game22Normal").gameObject;
            item.select = Hidden(Image("select", item.main, "Game22Select").gameObject);
            item.target = Hidden(Image("target", item.main, "Game22Rabbit").gameObject);
            item.End = Hidden(Image("End", item.main, "Game22Carrot").gameObject);
            item.bomb = Hidden(Image("bomb", item.main, "Game22Bomb").gameObject);
            item.result = Hidden(Image("result", item.main, "Game22Result").gameObject);
            item.wrong = Hidden(Image("wrong", item.main, "Game22Wrong").gameObject);
            item.resulRight = Hidden(Image("resulRight", item.main, "Game22Right").gameObject);
            item.star1 = Image("star1", item.resulRight, "Game22Star").gameObject;
            item.star2 = Image("star2", item.resulRight, "Game22Star").gameObject;
            item.line0 = Line(go, "line0");
            item.line1 = Line(go, "line1");
            item.line2 = Line(go, "line2");
            item.line3 = Line(go, "line3");
            var shank = Animation(Hidden(Image("shank", go, "Game22Shank").gameObject));
            shank.isAutoPlay = shank.isDisappear = shank.alpha = true;
            shank.alphaTime = 0.2f;
            shank.alphaList = new List<float> { 1, 0 };
            item.shankCA = shank;
            return item;
        }

        private static GameObject Line(GameObject item, string name)
        {
            var line = Hidden(UI(name, item, 20, 200));
            for (int i = 0; i < 4; i++) Image("dot" + i, line, "Game22Dot", 20, 20);
            return line;
        }
    }
}
