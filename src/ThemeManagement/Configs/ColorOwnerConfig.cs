/*
 * Pairs one ColorOwner component with a list of ColorOwnerTheme entries, each holding a color, and
 * the Config base's Apply picks one by theme index.
 */
using System;
using System.Collections.Generic;
using ThemeManagement.Owners;
using ThemeManagement.Themes;
using UnityEngine;

namespace ThemeManagement.Configs
{
    [Serializable]
    public class ColorOwnerConfig : Config<ColorOwnerTheme, ColorOwner>
    {
        [SerializeField]
        private List<ColorOwnerTheme> colorOwnerThemes = new List<ColorOwnerTheme>();

        public override List<ColorOwnerTheme> Themes
        {
            get
            {
                return colorOwnerThemes;
            }
        }
    }
}
