// Stand-in for the Unity engine (UnityEngine.UI): a graphic that shows text, as plain state, with its preferred
// size worked out from the characters and the font size.
namespace UnityEngine.UI
{
    /// <summary>
    /// No glyphs are laid out: the mesh is the rect as one quad, like any graphic.
    /// </summary>
    public class Text : MaskableGraphic
    {
        [SerializeField] private Font m_Font;
        [SerializeField] private int m_FontSize = 14;
        [SerializeField] private FontStyle m_FontStyle = FontStyle.Normal;
        [SerializeField] private float m_LineSpacing = 1;
        [SerializeField] private TextAnchor m_Alignment = TextAnchor.UpperLeft;
        [SerializeField] protected string m_Text = "";

        /// <summary>Null becomes "".</summary>
        public virtual string text
        {
            get { return m_Text; }
            set
            {
                m_Text = value ?? "";
                SetVerticesDirty();
            }
        }

        public Font font
        {
            get { return m_Font; }
            set { m_Font = value; }
        }

        public int fontSize
        {
            get { return m_FontSize; }
            set
            {
                m_FontSize = value;
                SetVerticesDirty();
            }
        }

        public FontStyle fontStyle
        {
            get { return m_FontStyle; }
            set
            {
                m_FontStyle = value;
                SetVerticesDirty();
            }
        }

        public float lineSpacing
        {
            get { return m_LineSpacing; }
            set
            {
                m_LineSpacing = value;
                SetVerticesDirty();
            }
        }

        public TextAnchor alignment
        {
            get { return m_Alignment; }
            set
            {
                m_Alignment = value;
                SetVerticesDirty();
            }
        }

        /// <summary>
        /// The width of the longest line ('\n' splits lines, nothing wraps): a CJK or other full-width character
        /// (U+2E80 and above) is fontSize wide, any other character half of it.
        /// </summary>
        public virtual float preferredWidth
        {
            get
            {
                float widest = 0;
                foreach (var line in m_Text.Split('\n'))
                {
                    float width = 0;
                    foreach (char c in line)
                        width += c >= '\u2E80' ? m_FontSize : m_FontSize * 0.5f;
                    widest = Mathf.Max(widest, width);
                }
                return widest;
            }
        }

        /// <summary>Lines ('\n' splits lines, nothing wraps; "" is one line) times fontSize times lineSpacing.</summary>
        public virtual float preferredHeight
        {
            get { return m_Text.Split('\n').Length * m_FontSize * m_LineSpacing; }
        }
    }
}
