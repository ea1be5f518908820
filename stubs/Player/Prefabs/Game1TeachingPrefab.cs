// Stand-in for an editor-made prefab: Game1Teaching (bundle "Prefab/GameTeaching/Game1"), rebuilt with only
// what Game1Teaching (BaseTeaching) and its steps bind: the menu button, the timer, and three steps (the first
// active); the last holds the unique tile to tap (CommonAnimationNew with one scale entry for PlayScale(0)) and
// the hidden finger, blank art.
using System.Collections.Generic;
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
            var pulse = new CommonAnimationScale { playTime = 0.5f };
            pulse.scaleList.AddRange(new[] { Vector3.one, Vector3.one * 1.2f, Vector3.one });
            step3.CommonCa.scaleAnimationList = new List<CommonAnimationScale> { pulse };
            step3.Finger = Hidden(Image("Finger", step3, "Finger").gameObject);
            return teaching.gameObject;
        }
    }
}
