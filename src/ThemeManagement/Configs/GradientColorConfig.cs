/*
 * Pairs one GradientColor target with a list of GradientColorTheme entries; Config applies the
 * entry at the given index, and that entry ends with a Refresh call on the target.
 */
using System;
using System.Collections.Generic;
using ThemeManagement.Themes;
using UnityEngine;
using UiEffect;

namespace ThemeManagement.Configs
{
    [Serializable]
    public class GradientColorConfig : Config<GradientColorTheme, GradientColor>
    {
        [SerializeField]
        private List<GradientColorTheme> gradientColorThemes = new List<GradientColorTheme>();

        public override List<GradientColorTheme> Themes
        {
            get
            {
                return gradientColorThemes;
            }
        }
    }
}
