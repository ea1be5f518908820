/*
 * Keeps a Unity-serialized list of TextTheme entries for UI Text components.
 */
using System.Collections.Generic;
using ThemeManagement.Themes;
using UnityEngine;

namespace ThemeManagement.Configs
{
    [System.Serializable]
    public sealed class TextConfig: Config<TextTheme,UnityEngine.UI.Text>
    {
        /// <summary>
        /// The list is private, but SerializeField lets Unity save and load it.
        /// </summary>
        [SerializeField]
        private List<TextTheme> textThemes = new List<TextTheme>();

        public override List<TextTheme> Themes => textThemes;
    }
}
