/*
 * Copies an outline color, offset distance and graphic-alpha flag onto a GraphicOutline target,
 * throwing first if the target is missing or destroyed.
 */
using System;
using UGUIExtend;
using UnityEngine;

namespace ThemeManagement.Themes
{
    [Serializable]
    public class GraphicOutLineTheme : ITheme<GraphicOutline>
    {
        [SerializeField]
        private Color effectColor;

        /// <summary>
        /// Written as is; the theme applies no sign or range check to the distance.
        /// </summary>
        [SerializeField]
        private Vector2 effectDistance;

        [SerializeField]
        private bool useGraphicAlpha;

        public void Apply(GraphicOutline target)
        {
            if (!target)
            {
                throw new ArgumentNullException("target");
            }

            target.effectColor    = effectColor;
            target.effectDistance = effectDistance;
            target.useGraphicAlpha = useGraphicAlpha;
        }
    }
}
