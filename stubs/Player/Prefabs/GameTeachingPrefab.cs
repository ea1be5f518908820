// Stand-in for an editor-made prefab: a teaching page on BaseGameTeaching (bundle "GameTeaching", asset
// "Game{id}Teaching"), rebuilt with only the fields it binds: the skip button, the title, and StepNode with two
// GameTeachStep (each a Next trigger and a shaking next-step tip, the second hidden) and the hidden end page, a
// GameTeachEnd with its tip, replay and finish animations and Go, the whole page.
using UnityEngine;
using static Player.Kit;

namespace Player
{
    public static class GameTeachingPrefab
    {
        public static GameObject Build(string name)
        {
            var root = Panel(name, null);
            var teaching = root.AddComponent<BaseGameTeaching>();
            var stepNode = Panel("StepNode", root);
            teaching.StepNode = stepNode;
            teaching.txt_Tittle = Text("Title", root, "教学");
            teaching.btn_Skip = Button("BtnSkip", root, "BtnSkip");

            var step1 = Step(stepNode, "Step1");
            var step2 = Step(stepNode, "Step2");
            Hidden(step2.gameObject);
            var end = Hidden(Panel("End", stepNode)).AddComponent<GameTeachEnd>();
            end.tipsAnim = Scale(Image("Tips", end, "EndTips").gameObject, 0.3f, new Vector3(0, 0, 1), Vector3.one);
            end.rePlayAnim = Scale(Button("BtnRePlay", end, "BtnRePlay"), 0.3f, new Vector3(0, 0, 1), Vector3.one);
            end.teachEndAnim = Scale(Button("BtnFinish", end, "BtnFinish"), 0.3f, new Vector3(0, 0, 1), Vector3.one);
            end.Go = root;
            step1.nextStep = step2;
            step2.nextStep = end;
            return root;
        }

        private static GameTeachStep Step(GameObject stepNode, string name)
        {
            var step = Panel(name, stepNode).AddComponent<GameTeachStep>();
            step.trigger = Button("BtnNext", step, "BtnNext");
            step.nextTips = Shake(Image("NextTips", step, "NextTips").gameObject, 0.1f).gameObject;
            return step;
        }
    }
}
