/*
 * Swaps the sprite of a UI Image through the explicitly implemented ITheme interface; an
 * unassigned sprite field clears the image's sprite.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace ThemeManagement.Themes
{
    [Serializable]
    public sealed class SpriteTheme : ITheme<Image>
    {
        [SerializeField]
        private Sprite sprite;

        void ITheme<Image>.Apply(Image target)
        {
            if (!target)
            {
                throw new ArgumentNullException("target");
            }

            target.sprite = sprite;
        }
    }
}
