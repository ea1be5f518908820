/*
 * Writes one serialized Color into a ColorOwner through its Value setter, throwing first when the
 * target is missing or destroyed.
 */
using System;
using ThemeManagement.Owners;
using UnityEngine;

namespace ThemeManagement.Themes
{
    [Serializable]
    public class ColorOwnerTheme : ITheme<ColorOwner>
    {
        [SerializeField]
        private Color color;

        public void Apply(ColorOwner target)
        {
            if (!target)
            {
                throw new ArgumentNullException("target");
            }

            target.Value = color;
        }
    }
}
