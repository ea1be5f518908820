/*
 * Sets the text, font style, size, line spacing and alignment of a UI Text target through the
 * explicitly implemented ITheme interface.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace ThemeManagement.Themes
{
    [Serializable]
    public sealed class TextTheme : ITheme<Text>
    {
        [SerializeField]
        private string text;

        [SerializeField]
        private FontStyle fontStyle;

        /// <summary>
        /// Applied without checks, so a new entry's default fontSize of 0 is written as 0.
        /// </summary>
        [SerializeField]
        private int fontSize;

        [SerializeField]
        private float lineSpacing;

        [SerializeField]
        private TextAnchor alignment;

        void ITheme<Text>.Apply(Text target)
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
        }
    }
}
