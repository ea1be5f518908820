// Stand-in for an editor-made prefab: Game6Teaching (bundle "Prefab/GameTeaching/Game6"), rebuilt with only
// what Game6Teaching (BaseTeaching) and Game6Step1 … Game6Step4 look up or bind: the menu button, the timer, the
// four steps (the first shown), and in steps 3 and 4 the tile to tap, its scale effect that plays when shown and
// hides at its end, and the hint images, blank art.
using Nodes.GameTeachingNode.GameTeaching.Game6;
using UnityEngine;
using static Player.Kit;

namespace Player
{
    public static class Game6TeachingPrefab
    {
        public static GameObject Build()
        {
            var teaching = Teaching<Game6Teaching>("Game6Teaching");
            Step<Game6Step1>(teaching);
            Step<Game6Step2>(teaching);

            var step3 = Step<Game6Step3>(teaching);
            step3.Item = Button("Item", step3, "Game6ItemBg");
            step3.ScaleCommon = HitEffect(step3.Item);
            step3.One = Image("One", step3, "Game6One").gameObject;
            step3.Three = Hidden(Image("Three", step3, "Game6Three").gameObject);
            step3.Finger = Hidden(Image("Finger", step3, "Finger").gameObject);
            step3.commonCa = Scale(step3.Finger, 0.2f, Vector3.one, Vector3.one * 0.8f, Vector3.one);

            var step4 = Step<Game6Step4>(teaching);
            step4.Item = Button("Item", step4, "Game6ItemBg");
            step4.ScaleCommon = HitEffect(step4.Item);
            step4.commonCa = Hidden(Image("Finger", step4, "Finger").gameObject);
            return teaching.gameObject;
        }

        private static CommonAnimationNew HitEffect(GameObject item)
        {
            return Flash(Hidden(Image("Scale", item, "Game6Hit").gameObject), 0.3f, 1, 1.3f);
        }
    }
}
