// Stand-in for the Unity engine (UnityEngine.UI): sizes its rectangle to the preferred size of its content.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    /// <summary>
    /// The content is a Text on the same object: in LateUpdate an axis set to PreferredSize takes the text's
    /// preferred width or height, one set to MinSize takes 0 (a text's minimum). Without a Text nothing changes.
    /// </summary>
    public class ContentSizeFitter : UIBehaviour
    {
        public enum FitMode
        {
            Unconstrained = 0,
            MinSize = 1,
            PreferredSize = 2
        }

        [SerializeField] protected FitMode m_HorizontalFit = FitMode.Unconstrained;
        [SerializeField] protected FitMode m_VerticalFit = FitMode.Unconstrained;

        public FitMode horizontalFit
        {
            get { return m_HorizontalFit; }
            set { m_HorizontalFit = value; }
        }

        public FitMode verticalFit
        {
            get { return m_VerticalFit; }
            set { m_VerticalFit = value; }
        }

        private void LateUpdate()
        {
            var text = GetComponent<Text>();
            var rect = transform as RectTransform;
            if (text == null || rect == null) return;
            Fit(rect, RectTransform.Axis.Horizontal, m_HorizontalFit, text.preferredWidth);
            Fit(rect, RectTransform.Axis.Vertical, m_VerticalFit, text.preferredHeight);
        }

        private static void Fit(RectTransform rect, RectTransform.Axis axis, FitMode fit, float preferred)
        {
            if (fit == FitMode.Unconstrained) return;
            rect.SetSizeWithCurrentAnchors(axis, fit == FitMode.MinSize ? 0 : preferred);
        }
    }
}
