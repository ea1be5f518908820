// Stand-in for an editor-made prefab: GameSettleNode (bundle "UIResources/Node"), rebuilt with only the fields
// the node binds: the replay and next buttons (next with a Button for its interactable), the time text, and the
// star parent with three stars, each a RadioButton over a lit and an unlit image (the first always lit).
using UnityEngine;
using static Player.Kit;

namespace Player
{
    public static class GameSettleNodePrefab
    {
        public static GameObject Build()
        {
            var root = Panel("GameSettleNode", null);
            var node = root.AddComponent<GameSettleNode>();
            node.timeTxt = Text("Time", root);
            var stars = UI("Stars", root, 600, 200);
            for (int i = 1; i <= 3; i++)
            {
                var radio = UI("Star" + i, stars, 200, 200).AddComponent<RadioButton>();
                radio.trueShow = Image("On", radio, "StarOn").gameObject;
                radio.falseShow = Hidden(Image("Off", radio, "StarOff").gameObject);
            }
            node.starParent = stars.transform;
            node.btnReset = Button("BtnReset", root, "BtnReset");
            node.btnNext = Button("BtnNext", root, "BtnNext");
            return root;
        }
    }
}
