/*
 * Keeps a Unity-serialized list of SpriteTheme entries for UI Image components.
 */
using System.Collections.Generic;
using ThemeManagement.Themes;
using UnityEngine;

namespace ThemeManagement.Configs
{
    [System.Serializable]
    public sealed class SpriteConfig: Config<SpriteTheme,UnityEngine.UI.Image>
    {
        [SerializeField]
        private List<SpriteTheme> spriteThemes = new List<SpriteTheme>();

        /// <summary>
        /// Returns the field's list itself, not a copy, so changes made through it change the saved
        /// data.
        /// </summary>
        public override List<SpriteTheme> Themes => spriteThemes;
    }
}
