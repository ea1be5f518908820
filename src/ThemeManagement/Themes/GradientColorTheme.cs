/*
 * Configures a GradientColor target. Apply translates the theme's own Direction enum into the
 * target's direction, copies the four edge colors and two flags, and calls Refresh once everything
 * is set.
 */
using System;
using UnityEngine;
using UiEffect;

namespace ThemeManagement.Themes
{
    [Serializable]
    public class GradientColorTheme : ITheme<GradientColor>
    {
        /// <summary>
        /// Kept separate from GradientColor.DIRECTION; the switch in Apply maps each member by
        /// name.
        /// </summary>
        public enum Direction
        {
            Vertical,
            Horizontal,
            Both
        }
        
        [SerializeField]
        private Direction direction;

        [SerializeField]
        private Color top;

        [SerializeField]
        private Color bottom;

        [SerializeField]
        private Color left;

        [SerializeField]
        private Color right;

        [SerializeField]
        private bool affectedBySelf;

        [SerializeField]
        private bool gradientAlpha;

        public void Apply(GradientColor target)
        {
            if (!target)
            {
                throw new ArgumentNullException("target");
            }

            // A stored value outside the three members, such as an integer 3 cast to Direction,
            // throws here before any color or flag is written.
            switch (direction)
            {
                case Direction.Vertical:
                    target.direction = GradientColor.DIRECTION.Vertical;
                    break;
                case Direction.Horizontal:
                    target.direction = GradientColor.DIRECTION.Horizontal;
                    break;
                case Direction.Both:
                    target.direction = GradientColor.DIRECTION.Both;
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            // All four colors are written whatever the direction, so the unused edges also take
            // this theme's values.
            target.colorTop = top;
            target.colorBottom = bottom;
            target.colorLeft = left;
            target.colorRight = right;
            target.isBeAffectedBySelfColor = affectedBySelf;
            target.isGradientAlpha = gradientAlpha;
            target.Refresh();
        }
    }
}
