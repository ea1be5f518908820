// Stand-in for the Unity engine (UnityEngine.UI): a graphic that shows a texture, as plain state.
namespace UnityEngine.UI
{
    public class RawImage : MaskableGraphic
    {
        [SerializeField] private Texture m_Texture;

        public Texture texture
        {
            get { return m_Texture; }
            set
            {
                m_Texture = value;
                SetVerticesDirty();
            }
        }
    }
}
