/*
 * Pairs one UI Graphic with a list of ColorTheme entries; an entry's position in the list is the
 * theme index the Config base uses when applying.
 */
using System;
using System.Collections.Generic;
using ThemeManagement.Themes;
using UnityEngine;
using UnityEngine.UI;

namespace ThemeManagement.Configs
{
    [Serializable]
    public sealed class ColorConfig : Config<ColorTheme, Graphic>
    {
        [SerializeField]
        private List<ColorTheme> colorThemes = new List<ColorTheme>();

        public override List<ColorTheme> Themes
        {
            get
            {
                return colorThemes;
            }
        }
    }
}
