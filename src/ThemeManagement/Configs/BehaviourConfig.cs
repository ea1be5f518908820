/*
 * Pairs one Behaviour target with its serialized list of BehaviourTheme entries; the Config base
 * applies the entry whose position matches the handler's theme index.
 */
using System;
using System.Collections.Generic;
using ThemeManagement.Themes;
using UnityEngine;

namespace ThemeManagement.Configs
{
    [Serializable]
    public class BehaviourConfig : Config<BehaviourTheme, Behaviour>
    {
        [SerializeField]
        private List<BehaviourTheme> behaviourThemes = new List<BehaviourTheme>();

        public override List<BehaviourTheme> Themes
        {
            get
            {
                return behaviourThemes;
            }
        }
    }
}
