// Stand-in for editor-made prefabs: SimpleTip and AlertTip (bundle "UIResources/Tip"), which TipManager shows,
// each a panel with a Text for the message.
using UnityEngine;
using static Player.Kit;

namespace Player
{
    public static class TipPrefabs
    {
        public static GameObject Build(string name)
        {
            var root = UI(name, null, 800, 200);
            root.AddComponent<UnityEngine.UI.Image>();
            Text("Content", root, "", 760, 160);
            return root;
        }
    }
}
