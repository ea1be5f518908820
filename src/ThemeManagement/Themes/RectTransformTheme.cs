/*
 * Sets the scale, rotation, anchors and edge offsets of a RectTransform, so one theme can move,
 * resize and turn a UI element.
 */
using System;
using UnityEngine;

namespace ThemeManagement.Themes
{
    [Serializable]
    public sealed class RectTransformTheme : ITheme<RectTransform>
    {
        [SerializeField]
        private Vector3 scale = Vector3.one;

        [SerializeField]
        private Quaternion rotation = Quaternion.identity;

        /// <summary>
        /// Anchors and offsets default to zero, so a new entry collapses the target to a zero-size
        /// rect at its parent's lower-left corner.
        /// </summary>
        [SerializeField]
        private Vector2 anchorMin;

        [SerializeField]
        private Vector2 anchorMax;

        [SerializeField]
        private Vector2 offsetMin;

        [SerializeField]
        private Vector2 offsetMax;

        void ITheme<RectTransform>.Apply(RectTransform target)
        {
            if (!target)
            {
                throw new ArgumentNullException("target");
            }

            target.localScale      = scale;
            target.localRotation = rotation;
            // Anchors are set before offsets because a RectTransform keeps its anchoredPosition
            // and sizeDelta when its anchors change; setting the offsets last makes them final.
            target.anchorMin       = anchorMin;
            target.anchorMax       = anchorMax;
            target.offsetMin       = offsetMin;
            target.offsetMax       = offsetMax;
        }
    }
}
