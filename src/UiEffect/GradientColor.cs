using UnityEngine;
using UnityEngine.UI;

namespace UiEffect
{
    /// <summary>
    /// 渐变色: colours each vertex of the graphic by where it lies in the mesh, from colorBottom to
    /// colorTop, from colorLeft to colorRight, or the average of both.
    /// </summary>
    public class GradientColor : BaseMeshEffect
    {
        public enum DIRECTION
        {
            Vertical,
            Horizontal,
            Both
        }

        public DIRECTION direction = DIRECTION.Vertical;
        public Color colorTop = Color.white;
        public Color colorBottom = Color.black;
        public Color colorLeft = Color.white;
        public Color colorRight = Color.black;
        /// <summary>
        /// Multiplies the gradient by the vertex's own colour, the graphic's colour.
        /// </summary>
        public bool isBeAffectedBySelfColor;
        /// <summary>
        /// Takes the alpha from the gradient too; otherwise each vertex keeps its own alpha.
        /// </summary>
        public bool isGradientAlpha;

        /// <summary>
        /// Rebuilds the mesh with the current settings.
        /// </summary>
        public void Refresh()
        {
            if (graphic)
            {
                graphic.SetVerticesDirty();
            }
        }

        public override void ModifyMesh(VertexHelper vh)
        {
            int count = vh.currentVertCount;
            if (count == 0)
            {
                return;
            }

            UIVertex vertex = new UIVertex();
            vh.PopulateUIVertex(ref vertex, 0);
            Vector2 min = vertex.position;
            Vector2 max = vertex.position;
            for (int i = 1; i < count; i++)
            {
                vh.PopulateUIVertex(ref vertex, i);
                min = new Vector2(Mathf.Min(min.x, vertex.position.x), Mathf.Min(min.y, vertex.position.y));
                max = new Vector2(Mathf.Max(max.x, vertex.position.x), Mathf.Max(max.y, vertex.position.y));
            }
            Vector2 size = max - min;

            for (int i = 0; i < count; i++)
            {
                vh.PopulateUIVertex(ref vertex, i);
                // A flat mesh (size 0) takes the bottom or left colour.
                float x = size.x > 0 ? (vertex.position.x - min.x) / size.x : 0;
                float y = size.y > 0 ? (vertex.position.y - min.y) / size.y : 0;
                Color gradient;
                switch (direction)
                {
                    case DIRECTION.Horizontal:
                        gradient = Color.Lerp(colorLeft, colorRight, x);
                        break;
                    case DIRECTION.Both:
                        gradient = (Color.Lerp(colorLeft, colorRight, x) + Color.Lerp(colorBottom, colorTop, y)) * 0.5f;
                        break;
                    default:
                        gradient = Color.Lerp(colorBottom, colorTop, y);
                        break;
                }

                Color self = vertex.color;
                Color result = isBeAffectedBySelfColor ? gradient * self : gradient;
                if (!isGradientAlpha)
                {
                    result.a = self.a;
                }
                vertex.color = result;
                vh.SetUIVertex(vertex, i);
            }
        }
    }
}
