// Stand-in for the Unity engine (UnityEngine.UI): a graphic that shows a sprite, as plain state.
namespace UnityEngine.UI
{
    /// <summary>
    /// The mesh is the rect as one quad, as Unity builds a simple image of a sprite that fills its texture.
    /// </summary>
    public class Image : MaskableGraphic
    {
        [SerializeField] private Sprite m_Sprite;
        [SerializeField] private float m_FillAmount = 1.0f;

        public Sprite sprite
        {
            get { return m_Sprite; }
            set
            {
                m_Sprite = value;
                SetAllDirty();
            }
        }

        /// <summary>The sprite shown: sprite, since nothing sets an override here.</summary>
        public Sprite overrideSprite
        {
            get { return m_Sprite; }
        }

        /// <summary>Clamped to 0..1.</summary>
        public float fillAmount
        {
            get { return m_FillAmount; }
            set
            {
                m_FillAmount = Mathf.Clamp01(value);
                SetVerticesDirty();
            }
        }
    }
}
