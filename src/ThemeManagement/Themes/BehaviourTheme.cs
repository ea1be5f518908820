/*
 * Enables or disables a Behaviour target. New entries default to enabling it, and a missing or
 * destroyed target throws before anything changes.
 */
using System;
using UnityEngine;

namespace ThemeManagement.Themes
{
    [Serializable]
    public class BehaviourTheme : ITheme<Behaviour>
    {
        [SerializeField]
        private bool enableBehaviour = true;

        public void Apply(Behaviour target)
        {
            if (!target)
            {
                throw new ArgumentNullException("target");
            }

            target.enabled = enableBehaviour;
        }
    }
}
