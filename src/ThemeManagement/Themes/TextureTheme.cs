/*
 * Replaces the texture of a RawImage target. An unassigned texture field sets the texture to null,
 * and a missing or destroyed target throws.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace ThemeManagement.Themes
{
    [Serializable]
    public sealed class TextureTheme : ITheme<RawImage>
    {
        [SerializeField]
        private Texture2D texture;

        void ITheme<RawImage>.Apply(RawImage target)
        {
            if (!target)
            {
                throw new ArgumentNullException("target");
            }

            target.texture = texture;
        }
    }
}
