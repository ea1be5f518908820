/*
 * Pairs one CommonAnimationNew target with a list of CommonAnimationNewTheme entries; the Config
 * base applies the entry at the handler's index, which overwrites the target's animation settings.
 */
using System;
using System.Collections.Generic;
using ThemeManagement.Themes;
using UnityEngine;

namespace ThemeManagement.Configs
{
    [Serializable]
    public class CommonAnimationNewConfig : Config<CommonAnimationNewTheme, CommonAnimationNew>
    {
        [SerializeField]
        private List<CommonAnimationNewTheme> commonAnimationNewThemes = new List<CommonAnimationNewTheme>();

        public override List<CommonAnimationNewTheme> Themes
        {
            get
            {
                return commonAnimationNewThemes;
            }
        }
    }
}
