// Stand-in for an editor-made prefab: SingleGameRootNode (bundle "UIResources/Node"), rebuilt with only what
// the scripts look up or bind: gamePnl, the LightScreen flash for RuntimeTool, and the top panel
// GameCommonPnl with every field it reads (texts, groups, timers, sound and menu buttons, trophies, colours,
// sprites), blank art.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static Player.Kit;

namespace Player
{
    public static class SingleGameRootNodePrefab
    {
        public static GameObject Build()
        {
            var root = Panel("SingleGameRootNode", null);
            var node = root.AddComponent<SingleGameRootNode>();
            node.gamePnl = Panel("gamePnl", root).transform;
            Hidden(Panel("LightScreen", root)).AddComponent<Image>();

            var panel = Panel("GameCommonPnl", root);
            var common = panel.AddComponent<GameCommonPnl>();
            node.gameCommonPnl = common;
            Set(common, "gameRootNode", node);
            Set(common, "gameNameText", Text("GameName", panel));
            common.btnMenu = Button("BtnMenu", panel, "BtnMenu");

            var sound = UI("BtnSound", panel);
            common.btnSoundOpen = Button("Open", sound, "SoundOpen");
            common.btnSoundClose = Hidden(Button("Close", sound, "SoundClose"));

            Set(common, "gameTimer", Text("GameTimer", panel).gameObject.AddComponent<Timer>());
            Set(common, "score", Group(panel, "Score", common, "txtScore"));
            Set(common, "targetScore", Group(panel, "TargetScore", common, "txtTargetScore"));
            Set(common, "wrongCount", Group(panel, "WrongCount", common, "txtWrongCount"));

            var progress = UI("ProgressBar", panel, 600, 60);
            Set(common, "progressBar", progress);
            var bar = Image("Bar", progress, "ProgressBar", 600, 20);
            bar.fillAmount = 0;
            Set(common, "imgProgressBar", bar);
            var trophies = new List<GameObject>();
            for (int i = 1; i <= 3; i++)
            {
                var trophy = UI("Trophy" + i, progress, 60, 60);
                Image("Bg", trophy, "TrophyBg");
                Image("Light", trophy);
                Image("Icon", trophy);
                trophies.Add(trophy);
            }
            Set(common, "TophyLists", trophies);
            Set(common, "BigTophyImg", Image("BigTrophy", progress));
            Set(common, "SmallTophy", Blank("SmallTophy"));
            Set(common, "BigTophy", Blank("BigTophy"));
            Set(common, "GrayTophy", Blank("GrayTophy"));
            Set(common, "GrayBigTophy", Blank("GrayBigTophy"));
            Set(common, "Colorlists", new List<Color>
            {
                new Color(0.8f, 0.5f, 0.2f), new Color(0.75f, 0.75f, 0.75f), new Color(1f, 0.84f, 0f), new Color(0.5f, 0.5f, 0.5f)
            });

            var countdown = UI("CountdownTimer", panel, 600, 60);
            Set(common, "countdownTimerGo", countdown);
            Set(common, "imgCountdownTimerBar", Image("Bar", countdown, "CountdownBar", 600, 20));
            Set(common, "countdownTimer", Text("Time", countdown).gameObject.AddComponent<Timer>());
            return root;
        }

        /// <summary>A group shown or hidden by the panel, with the Text the panel writes.</summary>
        private static GameObject Group(GameObject panel, string name, GameCommonPnl common, string textField)
        {
            var group = UI(name, panel, 200, 60);
            Set(common, textField, Text("Value", group));
            return group;
        }
    }
}
