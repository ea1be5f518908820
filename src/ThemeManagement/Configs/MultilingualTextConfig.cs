/*
 * Pairs one MultilingualText target with a list of MultilingualTextTheme entries; the Config base
 * picks an entry by theme index, and that entry writes the text and layout.
 */
using System;
using System.Collections.Generic;
using ThemeManagement.Themes;
using UnityEngine;

namespace ThemeManagement.Configs
{
    [Serializable]
    public class MultilingualTextConfig : Config<MultilingualTextTheme, MultilingualText>
    {
        [SerializeField]
        private List<MultilingualTextTheme> multilingualTextThemes = new List<MultilingualTextTheme>();

        public override List<MultilingualTextTheme> Themes
        {
            get
            {
                return multilingualTextThemes;
            }
        }
    }
}
