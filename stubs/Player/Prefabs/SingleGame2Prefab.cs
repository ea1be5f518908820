// Stand-in for an editor-made prefab: SingleGame2 (bundle "Game/SingleGame/SingleGame2/Prefab"), rebuilt with
// only what Game2Node and Game2Item bind: the two target groups (grids of two columns), the centre slot, the
// left and right buttons, the wrong icon, the exchange timer (Game2Timer with its Timer), the shape textures
// and colours, and the inactive Game2Item template (four CommonAnimation in the order Start reads them, the
// exchange animation on child 0, the backgrounds, icon, mask and effect), blank art.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static Player.Kit;

namespace Player
{
    public static class SingleGame2Prefab
    {
        public static GameObject Build()
        {
            var root = Panel("SingleGame2", null);
            var node = root.AddComponent<Game2Node>();
            node.leftGroup = Group("LeftGroup", root, -300);
            node.rightGroup = Group("RightGroup", root, 300);
            node.centerTran = UI("CenterTran", root, 300, 300).transform;
            node.centerTran.localPosition = new Vector3(0, -500, 0);
            node.leftBtn = Button("LeftBtn", root, "LeftArrow");
            node.rightBtn = Button("RightBtn", root, "RightArrow");
            node.wrongIcon = Hidden(Image("WrongIcon", root, "WrongIcon").gameObject);
            node.shapes = new List<Texture> { Texture("Circle"), Texture("Square"), Texture("Triangle"), Texture("Star") };
            node.colors = new List<Color> { new Color(1, 0, 0), new Color(0, 1, 0), new Color(0, 0, 1), new Color(1, 1, 0) };

            var timer = UI("Game2Timer", root);
            node.game2Timer = timer.AddComponent<Game2Timer>();
            node.game2Timer.page = node;
            node.game2Timer.timer = Text("Time", timer).gameObject.AddComponent<Timer>();

            node.itemPrefab = Hidden(Item(root, node));
            return root;
        }

        private static GridLayoutGroup Group(string name, GameObject root, float x)
        {
            var group = UI(name, root, 320, 480);
            group.transform.localPosition = new Vector3(x, 300, 0);
            var grid = group.AddComponent<GridLayoutGroup>();
            grid.cellSize = new Vector2(150, 150);
            grid.spacing = new Vector2(20, 20);
            grid.constraint = GridLayoutGroup.Constraint.FixedColumnCount;
            grid.constraintCount = 2;
            return grid;
        }

        private static GameObject Item(GameObject root, Game2Node node)
        {
            var go = UI("Game2Item", root, 150, 150);
            var item = go.AddComponent<Game2Item>();
            item.page = node;
            item.Bg = Blank("CenterBg");

            var fly = go.AddComponent<CommonAnimation>();
            fly.point = true;
            fly.isWorldPoint = true;
            fly.pointTime = 0.3f;
            Shake(go, 0.1f);
            Scale(go, 0.15f, Vector3.one, Vector3.one * 1.2f, Vector3.one);
            go.AddComponent<CommonAnimation>();

            var content = UI("Content", go, 150, 150);
            item.exchangeCA = content.AddComponent<CommonAnimation>();
            item.exchangeCA.point = true;
            item.exchangeCA.isWorldPoint = true;
            item.exchangeCA.pointTime = 0.3f;
            item.Normal = Image("NormalBg", content, "NormalBg", 150, 150);
            item.normalBg = item.Normal.gameObject;
            item.targetBg = Image("TargetBg", content, "TargetBg", 150, 150).gameObject;
            item.wrongBg = Hidden(Image("WrongBg", content, "WrongBg", 150, 150).gameObject);
            item.icon = UI("Icon", content, 100, 100).AddComponent<RawImage>();
            item.mask = Hidden(Image("Mask", content, "Mask", 150, 150).gameObject);
            item.effect = UI("Effect", content).AddComponent<ParticleSystem>();
            return go;
        }
    }
}
