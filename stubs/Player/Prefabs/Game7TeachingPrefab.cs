// Stand-in for an editor-made prefab: Game7Teaching (bundle "Prefab/GameTeaching/Game7"), rebuilt with only what
// the scripts look up or bind: Game7Teaching (BaseTeaching) with its menu button, timer and one step, Game7Step4,
// with the three number tiles, the cell's head image, the delete badge, the three digit sprites, the hint
// animation shown after ten seconds and the replay-voice button. Blank art.
using UnityEngine;
using static Player.Kit;

namespace Player
{
    public static class Game7TeachingPrefab
    {
        public static GameObject Build()
        {
            var teaching = Teaching<Game7Teaching>("Game7Teaching");
            var step = Step<Game7Step4>(teaching);
            var stepGo = step.gameObject;
            var cell = Image("Cell", stepGo, "CellBg", 220, 220);
            step.HeadImg = Image("HeadImg", cell, null, 180, 180);
            step.HeadImg.gameObject.SetActive(false);
            step.WrongImg = Hidden(Button("WrongImg", cell, "Wrong"));
            step.Num1 = Button("Num1", stepGo, "Animal1");
            step.Num2 = Button("Num2", stepGo, "Animal2");
            step.Num3 = Button("Num3", stepGo, "Animal3");
            step.Num1Sprite = Blank("Animal1");
            step.Num2Sprite = Blank("Animal2");
            step.Num3Sprite = Blank("Animal3");
            step.PlayMusic = Button("PlayMusic", stepGo, "Horn");
            var finger = Image("Finger", stepGo, "Finger");
            Scale(finger.gameObject, 0.3f, Vector3.one, Vector3.one * 0.8f, Vector3.one).isAutoPlay = true;
            step.commonCa = Hidden(finger.gameObject);
            return teaching.gameObject;
        }
    }
}
