// Stand-in for an editor-made prefab: Game1Teaching (bundle "Prefab/GameTeaching/Game1"), rebuilt with only
// what Game1Teaching (BaseTeaching) and its steps bind: the menu button, the timer, and three steps (the first
// active); the last holds the unique tile to tap (CommonAnimationNew with one scale entry for PlayScale(0)) and
// the hidden finger, blank art.
using UnityEngine;
using static Player.Kit;

namespace Player
{
    public static class Game1TeachingPrefab
    {
        public static GameObject Build()
        {
            var teaching = Teaching<Game1Teaching>("Game1Teaching");
            Step<Game1Step1>(teaching);
            Step<Game1Step2>(teaching);
            var step3 = Step<Game1Step3>(teaching);

            step3.Item = Image("Item", step3, "ItemBg", 200, 200).gameObject;
            step3.CommonCa = step3.Item.AddComponent<CommonAnimationNew>();
            step3.CommonCa.scaleAnimationList.Add(ScaleEntry(0.5f, 1, 1.2f, 1));
            step3.Finger = Hidden(Image("Finger", step3, "Finger").gameObject);
            return teaching.gameObject;
        }
    }
}
