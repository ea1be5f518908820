/*
 * Pairs one GraphicOutline target with a list of GraphicOutLineTheme entries, so the Config base
 * can apply the outline color, distance and alpha setting for each theme index.
 */
using System;
using System.Collections.Generic;
using ThemeManagement.Themes;
using UGUIExtend;
using UnityEngine;

namespace ThemeManagement.Configs
{
    [Serializable]
    public class GraphicOutLineConfig : Config<GraphicOutLineTheme, GraphicOutline>
    {
        [SerializeField]
        private List<GraphicOutLineTheme> graphicOutLineThemes = new List<GraphicOutLineTheme>();

        public override List<GraphicOutLineTheme> Themes
        {
            get
            {
                return graphicOutLineThemes;
            }
        }
    }
}
