// Stand-in for the Unity engine (UnityEngine.UI): the base of the visible UI components (colour, mesh building).
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    /// <summary>
    /// Nothing is drawn and nothing rebuilds by itself: the SetDirty calls do nothing, and the host calls
    /// Rebuild(CanvasUpdate.PreRender) to build the mesh and read it back from builtMesh.
    /// </summary>
    public abstract class Graphic : UIBehaviour
    {
        [SerializeField] private Color m_Color = Color.white;
        [SerializeField] private bool m_RaycastTarget = true;
        private RectTransform m_RectTransform;

        public virtual Color color
        {
            get { return m_Color; }
            set
            {
                m_Color = value;
                SetVerticesDirty();
            }
        }

        /// <summary>Whether the pointer can hit this graphic (plain state; nothing here casts rays).</summary>
        public virtual bool raycastTarget
        {
            get { return m_RaycastTarget; }
            set { m_RaycastTarget = value; }
        }

        public RectTransform rectTransform
        {
            get
            {
                if (m_RectTransform == null) m_RectTransform = GetComponent<RectTransform>();
                return m_RectTransform;
            }
        }

        /// <summary>Host-facing: the mesh of the last Rebuild, or null before the first.</summary>
        public VertexHelper builtMesh { get; private set; }

        public virtual void SetAllDirty()
        {
            SetVerticesDirty();
        }

        public virtual void SetVerticesDirty()
        {
        }

        /// <summary>
        /// PreRender builds the mesh: OnPopulateMesh (nothing when the rect has a negative size), then ModifyMesh
        /// of every IMeshModifier component on the object, in component order, enabled or not (as in Unity,
        /// where each effect checks for itself).
        /// </summary>
        public virtual void Rebuild(CanvasUpdate update)
        {
            var vh = new VertexHelper();
            Rect r = rectTransform.rect;
            if (r.width >= 0 && r.height >= 0) OnPopulateMesh(vh);
            foreach (var modifier in GetComponents<IMeshModifier>())
                modifier.ModifyMesh(vh);
            builtMesh = vh;
        }

        /// <summary>The rect as one quad (two triangles) in color, uv from (0, 0) to (1, 1).</summary>
        protected virtual void OnPopulateMesh(VertexHelper vh)
        {
            Rect r = rectTransform.rect;
            Color32 color32 = color;
            vh.Clear();
            vh.AddVert(new Vector3(r.xMin, r.yMin), color32, new Vector2(0f, 0f));
            vh.AddVert(new Vector3(r.xMin, r.yMax), color32, new Vector2(0f, 1f));
            vh.AddVert(new Vector3(r.xMax, r.yMax), color32, new Vector2(1f, 1f));
            vh.AddVert(new Vector3(r.xMax, r.yMin), color32, new Vector2(1f, 0f));
            vh.AddTriangle(0, 1, 2);
            vh.AddTriangle(2, 3, 0);
        }
    }
}
