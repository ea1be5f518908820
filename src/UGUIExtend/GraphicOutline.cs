/*
 * A UGUI mesh effect that rebuilds the graphic's triangle list as four shifted, recoloured copies
 * followed by the original triangles. The three serialized settings are exposed through properties
 * whose setters mark the graphic's vertices dirty, so Unity calls ModifyMesh again on the next
 * rebuild.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace UGUIExtend
{
    /// <summary>
    /// 描边: draws four copies of the graphic's mesh in effectColor, moved by effectDistance
    /// towards each corner, behind the graphic itself.
    /// </summary>
    public class GraphicOutline : BaseMeshEffect
    {
        [SerializeField]
        private Color _effectColor = new Color(0f, 0f, 0f, 0.5f);

        /// <summary>
        /// The default (1, -1) shifts the first copy one unit right and one unit down.
        /// </summary>
        [SerializeField]
        private Vector2 _effectDistance = new Vector2(1f, -1f);

        [SerializeField]
        private bool _useGraphicAlpha = true;

        public Color effectColor
        {
            get { return _effectColor; }
            set
            {
                _effectColor = value;
                SetDirty();
            }
        }

        public Vector2 effectDistance
        {
            get { return _effectDistance; }
            set
            {
                _effectDistance = value;
                SetDirty();
            }
        }

        /// <summary>
        /// The copies take the alpha of effectColor times the alpha of each vertex.
        /// </summary>
        public bool useGraphicAlpha
        {
            get { return _useGraphicAlpha; }
            set
            {
                _useGraphicAlpha = value;
                SetDirty();
            }
        }

        private void SetDirty()
        {
            // Does nothing when no Graphic is on the object.
            if (graphic)
            {
                graphic.SetVerticesDirty();
            }
        }

        public override void ModifyMesh(VertexHelper vh)
        {
            List<UIVertex> verts = new List<UIVertex>();
            // Reads the mesh as a triangle list with three vertices per triangle, which is the
            // form AddUIVertexTriangleStream takes back.
            vh.GetUIVertexStream(verts);

            // Reserves room for the four copies plus the original.
            List<UIVertex> result = new List<UIVertex>(verts.Count * 5);
            // With a distance of (1, -1), the four offsets are (1, -1), (1, 1), (-1, -1) and (-1,
            // 1), one per diagonal.
            AddCopy(result, verts, _effectDistance.x, _effectDistance.y);
            AddCopy(result, verts, _effectDistance.x, -_effectDistance.y);
            AddCopy(result, verts, -_effectDistance.x, _effectDistance.y);
            AddCopy(result, verts, -_effectDistance.x, -_effectDistance.y);
            // The graphic itself comes last, so it is drawn on top of its outline.
            result.AddRange(verts);

            // Clearing first replaces the mesh instead of appending to it.
            vh.Clear();
            vh.AddUIVertexTriangleStream(result);
        }

        private void AddCopy(List<UIVertex> result, List<UIVertex> verts, float x, float y)
        {
            for (int i = 0; i < verts.Count; i++)
            {
                UIVertex vertex = verts[i];
                vertex.position = vertex.position + new Vector3(x, y, 0f);
                Color32 copyColor = _effectColor;
                if (_useGraphicAlpha)
                {
                    // Uses integer math on 0–255 values: an effect alpha of 128 on a vertex of
                    // alpha 128 gives 128 * 128 / 255 = 64.
                    copyColor.a = (byte)(copyColor.a * verts[i].color.a / 255);
                }
                vertex.color = copyColor;
                result.Add(vertex);
            }
        }
    }
}
