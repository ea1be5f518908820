/*
 * Keeps a Unity-serialized list of StringOwnerTheme entries for StringOwner targets; unlike the
 * other configs, this class is not sealed.
 */
using System.Collections.Generic;
using ThemeManagement.Owners;
using ThemeManagement.Themes;
using UnityEngine;

namespace ThemeManagement.Configs
{
    [System.Serializable]
    public class StringOwnerConfig: Config<StringOwnerTheme,StringOwner>
    {
        [SerializeField]
        private List<StringOwnerTheme> stringOwnerThemes = new List<StringOwnerTheme>();

        /// <summary>
        /// Exposes the serialized list directly.
        /// </summary>
        public override List<StringOwnerTheme> Themes => stringOwnerThemes;
    }
}
