// Stand-in for an editor-made prefab: StartPage (bundle "UIResources/Page"), rebuilt with only what
// StartPage binds: six game buttons, each with a RawImage icon and a Text child holding the game's name.
using UnityEngine;
using UnityEngine.UI;
using static Player.Kit;

namespace Player
{
    public static class StartPagePrefab
    {
        public static GameObject Build()
        {
            var root = Panel("StartPage", null);
            var page = root.AddComponent<StartPage>();
            page.btnGame3 = GameButton(root, 2, "分门别类");
            page.btnGame36 = GameButton(root, 11, "舒尔特表");
            page.btnGame17 = GameButton(root, 6, "积少成多");
            page.btnGame7 = GameButton(root, 7, "动物数独");
            page.btnGame1 = GameButton(root, 1, "独一无二");
            page.btnGame22 = GameButton(root, 22, "小兔快跑");
            return root;
        }

        private static GameObject GameButton(GameObject page, int gameId, string gameName)
        {
            var button = UI("Game" + gameId, page, 300, 300);
            button.AddComponent<RawImage>().texture = Texture("Game" + gameId + "Icon");
            Text("Name", button, gameName);
            return button;
        }
    }
}
