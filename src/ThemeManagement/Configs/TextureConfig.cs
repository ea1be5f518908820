/*
 * Serializable theme config for RawImage targets. Its theme list is the inspector-editable
 * textureThemes field, which starts empty.
 */
using System;
using System.Collections.Generic;
using ThemeManagement.Themes;
using UnityEngine;
using UnityEngine.UI;

namespace ThemeManagement.Configs
{
    [Serializable]
    public sealed class TextureConfig : Config<TextureTheme, RawImage>
    {
        [SerializeField] private List<TextureTheme> textureThemes = new List<TextureTheme>();

        public override List<TextureTheme> Themes => textureThemes;
    }
}
