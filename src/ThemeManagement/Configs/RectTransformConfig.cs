/*
 * Pairs one RectTransform with a list of RectTransformTheme entries, letting the Config base
 * change an element's placement and size by theme index.
 */
using System;
using System.Collections.Generic;
using ThemeManagement.Themes;
using UnityEngine;

namespace ThemeManagement.Configs
{
    [Serializable]
    public sealed class RectTransformConfig : Config<RectTransformTheme, RectTransform>
    {
        [SerializeField]
        private List<RectTransformTheme> rectTransformThemes = new List<RectTransformTheme>();

        public override List<RectTransformTheme> Themes
        {
            get
            {
                return rectTransformThemes;
            }
        }
    }
}
