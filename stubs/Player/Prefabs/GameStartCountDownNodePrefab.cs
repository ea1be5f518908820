// Stand-in for an editor-made prefab: GameStartCountDownNode (bundle "UIResources/Node"), rebuilt with only what
// the node binds: the content holding its two CommonAnimation in the order the node reads them (the number,
// which pops for a second on each count, then the end picture, hidden at scale 0 until it pops up), and the
// number's Text.
using UnityEngine;
using static Player.Kit;

namespace Player
{
    public static class GameStartCountDownNodePrefab
    {
        public static GameObject Build()
        {
            var root = Panel("GameStartCountDownNode", null);
            var node = root.AddComponent<GameStartCountDownNode>();
            var content = UI("Content", root, 600, 600);
            node.content = content;
            node.text = Text("Number", content, "", 300, 300);
            Scale(node.text.gameObject, 1f, new Vector3(1.5f, 1.5f, 1), Vector3.one);
            var end = Image("Start", content, "CountDownStart", 400, 200).gameObject;
            end.transform.localScale = Vector3.zero;
            Scale(end, 0.25f, Vector3.zero, new Vector3(1.2f, 1.2f, 1), Vector3.one);
            return root;
        }
    }
}
