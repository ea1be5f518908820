/*
 * Pairs one SequenceAnimation target with a list of SequenceAnimationTheme entries; each entry
 * needs at least one sprite frame, or applying it throws.
 */
using System;
using System.Collections.Generic;
using ThemeManagement.Themes;
using UnityEngine;

namespace ThemeManagement.Configs
{
    [Serializable]
    public class SequenceAnimationConfig : Config<SequenceAnimationTheme, SequenceAnimation>
    {
        [SerializeField]
        private List<SequenceAnimationTheme> sequenceAnimationThemes = new List<SequenceAnimationTheme>();

        public override List<SequenceAnimationTheme> Themes
        {
            get
            {
                return sequenceAnimationThemes;
            }
        }
    }
}
