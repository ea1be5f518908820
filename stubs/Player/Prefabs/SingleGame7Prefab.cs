// Stand-in for an editor-made prefab: SingleGame7 (bundle "Game/SingleGame/SingleGame7/Prefab"), rebuilt with only
// what the scripts look up or bind: Game7Node with the board panel Game7GamePnl (its three-point entry
// animation, Bg, the cell grid, the hidden pool holding the cell template, group colours), the number bar
// (six ItemNode buttons, each with an Image child); the cell template Game7Item with its
// background, "FixedImg", the head digit (pop-in and shake animations), drag and delete images, four edge lines,
// four corners, six group colours and six animal sprites. Blank art.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static Player.Kit;

namespace Player
{
    public static class SingleGame7Prefab
    {
        private static readonly Color[] GroupColors =
        {
            new Color(1f, 0.9f, 0.8f), new Color(0.8f, 0.9f, 1f), new Color(0.9f, 1f, 0.8f),
            new Color(1f, 0.8f, 0.9f), new Color(0.9f, 0.8f, 1f), new Color(1f, 1f, 0.8f)
        };

        public static GameObject Build()
        {
            var root = Panel("SingleGame7", null);
            var node = root.AddComponent<Game7Node>();
            node.CloseDeleteImg = Blank("CloseDelete");
            node.OpenDeleteImg = Blank("OpenDelete");

            var panelGo = UI("gamePnl", root, 1000, 1000);
            var enter = panelGo.AddComponent<CommonAnimation>();
            enter.point = true;
            enter.pointTime = 0.2f;
            enter.pointList = new List<Vector3> { Vector3.zero, Vector3.zero, Vector3.zero };
            var panel = panelGo.AddComponent<Game7GamePnl>();
            node.gamePnl = panel;
            panel.node = node;
            panel.BgRt = (RectTransform)Image("Bg", panelGo, "Game7BoardBg", 960, 960).transform;
            var board = UI("itemParent", panelGo, 900, 900);
            var grid = board.AddComponent<GridLayoutGroup>();
            grid.constraint = GridLayoutGroup.Constraint.FixedColumnCount;
            grid.spacing = new Vector2(3, 3);
            panel.itemParent = board.transform;
            var pool = Hidden(UI("hidePool", panelGo));
            panel.hidePool = pool.transform;
            panel.Colors = new List<Color>(GroupColors);
            panel.g20ItemPfb = Cell(pool, node);

            var nums = UI("numsTf", root, 900, 219);
            node.numsTf = nums.transform;
            for (int i = 1; i <= 6; i++)
            {
                var num = Image("Num" + i, nums, "NumBg", 140, 140).gameObject;
                Image("Img", num, "Animal" + i, 120, 120);
                var item = num.AddComponent<ItemNode>();
                item.page = panel;
                item.Parent = root.transform;
                item.IsNumber = i;
            }
            return root;
        }

        /// <summary>The cell template, active inside the hidden pool so that its clones are shown.</summary>
        private static Game7Item Cell(GameObject pool, Game7Node node)
        {
            var image = Image("Item", pool, "CellBg", 220, 220);
            var cell = image.gameObject.AddComponent<Game7Item>();
            cell.image = image;
            cell.page = node;
            cell.FixedImg = Image("FixedImg", cell, "SeleteAdd", 220, 220);
            cell.lineUpImg = HiddenImage("LineUp", cell);
            cell.lineLeftImg = HiddenImage("LineLeft", cell);
            cell.lineDownImg = HiddenImage("LineDown", cell);
            cell.lineRightImg = HiddenImage("LineRight", cell);
            cell.HeadImg = HiddenImage("HeadImg", cell, null, 180, 180);
            cell.headCa = cell.HeadImg.gameObject.AddComponent<CommonAnimation>();
            cell.headCa.scale = true;
            cell.headCa.scaleList = new List<Vector3> { Vector3.zero, Vector3.one * 1.2f, Vector3.one };
            cell.HeadAngleAnimCa = cell.HeadImg.gameObject.AddComponent<CommonAnimationNew>();
            cell.HeadAngleAnimCa.isBackInit = true;
            cell.HeadAngleAnimCa.isPlayOnDisable = true;
            cell.HeadAngleAnimCa.angleAnimationList = new List<CommonAnimationAngle>
            {
                new CommonAnimationAngle
                {
                    playTime = 0.4f,
                    angleList = ShakeAngles()
                }
            };
            cell.DragImg = HiddenImage("DragImg", cell, null, 180, 180);
            cell.WrongImg = HiddenImage("WrongImg", cell, "Wrong", 60, 60);
            cell.UpLeft = HiddenImage("UpLeft", cell);
            cell.UpRight = HiddenImage("UpRight", cell);
            cell.DownLeft = HiddenImage("DownLeft", cell);
            cell.DownRight = HiddenImage("DownRight", cell);
            cell.Colors = new List<Color>(GroupColors);
            cell.Sprites = new List<Sprite>();
            for (int i = 1; i <= 6; i++) cell.Sprites.Add(Blank("Animal" + i));
            cell.SeleteAdd = cell.FixedImg.sprite;
            cell.SeleteImg = Blank("SeleteImg");
            return cell;
        }

        private static Image HiddenImage(string name, Object parent, string sprite = null, float width = 100, float height = 100)
        {
            var image = Image(name, parent, sprite, width, height);
            image.gameObject.SetActive(false);
            return image;
        }
    }
}
