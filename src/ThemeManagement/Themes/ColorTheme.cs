/*
 * Sets the color of a UI Graphic. Apply is implemented explicitly, so it runs only through the
 * ITheme interface, which is how Config calls it.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace ThemeManagement.Themes
{
    [Serializable]
    public sealed class ColorTheme : ITheme<Graphic>
    {
        [SerializeField]
        private Color color;

        void ITheme<Graphic>.Apply(Graphic target)
        {
            if (!target)
            {
                throw new ArgumentNullException("target");
            }

            target.color = color;
        }
    }
}
