// Stand-in for an editor-made prefab: SingleGame11 (bundle "Game/SingleGame/SingleGame11/Prefab"), rebuilt with
// only what the scripts look up or bind: Game11Node with its map (Game11MapManager: the sliding map with its
// three-point CommonAnimation, the grid, the globe lights with the flash on LightOpen), the right and wrong
// result animations, and the inactive Game11Item template (text, wrong and right marks, links back to the node
// and map), blank art.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static Player.Kit;

namespace Player
{
    public static class SingleGame11Prefab
    {
        public static GameObject Build()
        {
            var root = Panel("SingleGame11", null);
            var node = root.AddComponent<Game11Node>();

            var mapGo = Panel("Map", root);
            var map = mapGo.AddComponent<Game11MapManager>();
            node.map = map;
            map.page = node;

            var bg = Image("MapBg", mapGo, "MapBg", 1000, 1000);
            map.mapCa = bg.gameObject.AddComponent<CommonAnimation>();
            map.mapCa.point = true;
            map.mapCa.pointTime = 0.25f;
            map.mapCa.pointList = new List<Vector3> { Vector3.zero, Vector3.zero, Vector3.zero };

            var grid = UI("Grid", bg, 1000, 1000);
            map.group = grid.AddComponent<GridLayoutGroup>();
            map.group.constraint = GridLayoutGroup.Constraint.FixedColumnCount;
            map.mapParent = grid.transform;

            map.LightClose = Image("LightClose", mapGo, "GlobeOff").gameObject;
            map.LightOpen = Hidden(Image("LightOpen", mapGo, "GlobeOn").gameObject);
            map.CommonCa = Flash(map.LightOpen, 0.5f, 1, 1.2f, 1);

            var itemGo = Hidden(Image("Item", mapGo, "Cell", 200, 200).gameObject);
            var item = itemGo.AddComponent<Game11Item>();
            item.text = Text("Num", itemGo);
            item.wrong = Image("Wrong", itemGo, "Wrong").gameObject;
            item.right = Image("Right", itemGo, "Right").gameObject;
            item.node = node;
            item.map = map;
            map.itemTf = item;

            node.RightCa = Flash(Hidden(Image("RightCa", root, "Right").gameObject), 0.5f, 1, 1.2f, 1);
            node.WrongCa = Flash(Hidden(Image("WrongCa", root, "Wrong").gameObject), 0.5f, 1, 1.2f, 1);
            return root;
        }
    }
}
