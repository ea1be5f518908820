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
            var root = Panel("Game1Teaching", null);
            var teaching = root.AddComponent<Game1Teaching>();
            teaching.BtnMenu = Button("BtnMenu", root, "BtnMenu");
            teaching.Timer = Text("Timer", root).gameObject.AddComponent<Timer>();

            var step1 = Step<Game1Step1>("Step1", root, teaching, 0);
            var step2 = Hidden(Step<Game1Step2>("Step2", root, teaching, 1).gameObject);
            var step3 = Step<Game1Step3>("Step3", root, teaching, 2);
            Hidden(step3.gameObject);
            teaching.gameSteps = new List<GameObject> { step1.gameObject, step2, step3.gameObject };

            step3.Item = Image("Item", step3, "ItemBg", 200, 200).gameObject;
            step3.CommonCa = step3.Item.AddComponent<CommonAnimationNew>();
            var pulse = new CommonAnimationScale { playTime = 0.5f };
            pulse.scaleList.AddRange(new[] { Vector3.one, Vector3.one * 1.2f, Vector3.one });
            step3.CommonCa.scaleAnimationList = new List<CommonAnimationScale> { pulse };
            step3.Finger = Hidden(Image("Finger", step3, "Finger").gameObject);
            return root;
        }

        private static T Step<T>(string name, GameObject root, BaseTeaching teaching, int index) where T : BaseTeachingStep
        {
            var step = Panel(name, root).AddComponent<T>();
            step.teaching = teaching;
            step.Index = index;
            return step;
        }
    }
}
