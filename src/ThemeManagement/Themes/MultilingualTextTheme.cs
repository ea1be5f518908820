/*
 * Writes text content and layout settings onto a MultilingualText target, then calls
 * RefreshContent, so the target is refreshed once after all five values are in place.
 */
using System;
using UnityEngine;

namespace ThemeManagement.Themes
{
    [Serializable]
    public class MultilingualTextTheme : ITheme<MultilingualText>
    {
        [SerializeField]
        private string text;

        [SerializeField]
        private FontStyle fontStyle;

        /// <summary>
        /// Written without checks, so a new entry's default fontSize of 0 is applied as 0.
        /// </summary>
        [SerializeField]
        private int fontSize;

        [SerializeField]
        private float lineSpacing;

        [SerializeField]
        private TextAnchor alignment;

        public void Apply(MultilingualText target)
        {
            if (!target)
            {
                throw new ArgumentNullException("target");
            }

            target.text           = text;
            target.fontStyle      = fontStyle;
            target.fontSize       = fontSize;
            target.lineSpacing    = lineSpacing;
            target.alignment      = alignment;
            target.RefreshContent();
        }
    }
}
