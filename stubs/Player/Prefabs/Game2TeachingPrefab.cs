// Stand-in for an editor-made prefab: Game2Teaching (bundle "Prefab/GameTeaching/Game2"), rebuilt with only
// what Game2Teaching (BaseTeaching) and its steps bind: the menu button, the timer, and three steps (the first
// active); the last holds the arrows, the centre element flying to its twin on the right (CommonAnimationNew
// with one two-point path) and shaking on a wrong tap (CommonAnimation angle), the wrong mark and the finger,
// blank art. The left group's item is left out: no script reads it.
using System.Collections.Generic;
using Nodes.GameTeachingNode.GameTeaching.Game2;
using UnityEngine;
using static Player.Kit;

namespace Player
{
    public static class Game2TeachingPrefab
    {
        public static GameObject Build()
        {
            var teaching = Teaching<Game2Teaching>("Game2Teaching");
            Step<Game2Step1>(teaching);
            Step<Game2Step2>(teaching);
            var step3 = Step<Game2Step3>(teaching);

            var go = step3.gameObject;
            step3.RightTran = Image("RightItem", UI("RightGroup", go, 320, 480), "TargetBg").transform;
            step3.RightTran.parent.localPosition = new Vector3(300, 300, 0);
            step3.CenterTran = UI("CenterTran", go, 300, 300).transform;
            step3.CenterTran.localPosition = new Vector3(0, -500, 0);
            var centre = Image("CenterItem", step3.CenterTran, "NormalBg").gameObject;
            step3.CaNew = centre.AddComponent<CommonAnimationNew>();
            step3.CaNew.point = true;
            step3.CaNew.pointAnimationList = new List<CommonAnimationPoint>
            {
                new CommonAnimationPoint { playTime = 0.5f, pointList = new List<Vector3> { Vector3.zero, Vector3.zero } }
            };
            step3.CommonCa = Shake(centre, 0.1f);
            step3.LeftArrow = Button("LeftArrow", go, "LeftArrow");
            step3.RightArrow = Button("RightArrow", go, "RightArrow");
            step3.WrongImg = Hidden(Image("WrongImg", go, "WrongIcon").gameObject);
            step3.Finger = Hidden(Image("Finger", go, "Finger").gameObject);
            return teaching.gameObject;
        }
    }
}
