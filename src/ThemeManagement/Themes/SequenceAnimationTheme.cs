/*
 * Gives a SequenceAnimation target a new list of sprite frames and shows the first frame at once
 * on the Image component of the same GameObject.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace ThemeManagement.Themes
{
    [Serializable]
    public class SequenceAnimationTheme : ITheme<SequenceAnimation>
    {
        [SerializeField]
        private List<Sprite> spriteFrames = new List<Sprite>();

        public void Apply(SequenceAnimation target)
        {
            if (!target)
            {
                throw new ArgumentNullException("target");
            }

            // A null or empty frame list throws before either assignment, because the first frame
            // is read next.
            if (spriteFrames == null || spriteFrames.Count == 0)
            {
                throw new InvalidOperationException();
            }

            target.GetComponent<Image>().sprite = spriteFrames[0];
            target.SpriteFrames = spriteFrames;
        }
    }
}
