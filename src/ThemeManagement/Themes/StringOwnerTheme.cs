/*
 * Writes one serialized string into a StringOwner through its Value setter, after rejecting a
 * missing or destroyed target.
 */
using System;
using ThemeManagement.Owners;
using UnityEngine;

namespace ThemeManagement.Themes
{
    [Serializable]
    public class StringOwnerTheme : ITheme<StringOwner>
    {
        [SerializeField]
        private string @string;

        public void Apply(StringOwner target)
        {
            if (!target)
            {
                throw new ArgumentNullException("target");
            }

            target.Value = @string;
        }
    }
}
