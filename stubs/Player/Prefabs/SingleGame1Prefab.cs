// Stand-in for an editor-made prefab: SingleGame1 (bundle "Game/SingleGame/SingleGame1/Prefab"), rebuilt with
// only what Game1Node and Game1Item bind: the tile grid (GridLayoutGroup of fixed columns with a size), the
// right and wrong result animations and the red flash (each plays when activated and hides at the end), four
// colours and four textures, and the Game1Item template, a separate asset as the node instantiates it active
// (Bg at child 0 with the icon container at its child 0, whose two CommonAnimationNew are the right pulse and
// the wrong shake; the click effect; the opening animation on the tile), blank art.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Games.SingleGameNodes.Game1.V;
using static Player.Kit;

namespace Player
{
    public static class SingleGame1Prefab
    {
        public static GameObject Build()
        {
            var root = Panel("SingleGame1", null);
            var node = root.AddComponent<Game1Node>();

            var grid = UI("itemsContainer", root, 900, 900).AddComponent<GridLayoutGroup>();
            grid.constraint = GridLayoutGroup.Constraint.FixedColumnCount;
            node.itemsContainer = grid;
            node.correctCA = Flash(Hidden(UI("correctCA", root, 400, 400)), 0.5f, 0, 1.2f, 1);
            node.incorrectCA = Flash(Hidden(UI("incorrectCA", root, 400, 400)), 0.5f, 0, 1.2f, 1);
            var red = Hidden(Image("redFlash", root, "RedFlash", 1080, 1920).gameObject);
            var redCa = red.AddComponent<CommonAnimationNew>();
            redCa.alpha = redCa.isAutoPlay = redCa.isDisappear = true;
            redCa.alphaAnimationList.Add(new CommonAnimationAlpha { playTime = 0.3f, alphaList = new List<float> { 1, 0 } });
            node.redFlash = red;
            node.allPossibleColors = new[] { new Color(1, 0, 0), new Color(0, 1, 0), new Color(0, 0, 1), new Color(1, 1, 0) };
            node.allPossibleTextures = new[] { Blank("Circle"), Blank("Square"), Blank("Triangle"), Blank("Star") };
            node.itemPrefab = Item();
            return root;
        }

        private static GameObject Item()
        {
            var go = UI("item", null, 200, 200);
            var item = go.AddComponent<Game1Item>();
            item.openingShowCA = go.AddComponent<CommonAnimationNew>();
            item.openingShowCA.scale = item.openingShowCA.isAutoPlay = true;
            item.openingShowCA.scaleAnimationList.Add(ScaleEntry(0.3f, 0, 1));

            var bg = Image("Bg", go, "ItemBg", 200, 200);
            var container = UI("iconContainer", bg, 200, 200);
            var pulse = container.AddComponent<CommonAnimationNew>();
            pulse.scale = pulse.isBackInit = true;
            pulse.scaleAnimationList.Add(ScaleEntry(0.5f, 1, 1.2f, 1));
            var shake = container.AddComponent<CommonAnimationNew>();
            shake.angle = shake.isBackInit = true;
            shake.angleAnimationList.Add(new CommonAnimationAngle { playTime = 0.3f, angleList = ShakeAngles() });
            item.iconContainer = container;
            item.icon = Panel("icon", container).AddComponent<Image>();
            item.clickEffect = Hidden(UI("clickEffect", go, 200, 200));
            Flash(item.clickEffect, 0.3f, 1, 1.3f);
            return go;
        }
    }
}
