/*
 * Replaces the Image quad with a polygon built from allPoints, or keeps the standard mesh when the
 * list is empty. Points in a width-by-height design space are rescaled to the rect and centred.
 * Bottom-edge copies of inner points are then appended, and triangles are stitched outward from
 * the middle of the vertex list.
 */
using UnityEngine;
using UnityEngine.Sprites;
using UnityEngine.UI;
using System.Collections.Generic;

public class BrokenLineImage : Image
{
	public List<Vector2> allPoints = new List<Vector2>();
	/// <summary>
	/// height and width are the design-space size that allPoints are measured in; a zero in either
	/// divides by zero.
	/// </summary>
	public float height;
	public float width;

	protected override void OnPopulateMesh(VertexHelper vh)
	{
		if(allPoints.Count == 0)
		{
			base.OnPopulateMesh(vh);
			return;
		}

		vh.Clear();
		float _width = rectTransform.rect.width;
		float _height = rectTransform.rect.height;
		var _p = rectTransform.rect.size / 2;
		Vector4 _uv = overrideSprite != null ? DataUtility.GetOuterUV(overrideSprite) : Vector4.zero;
		float _uvX = (_uv.z - _uv.x) / _width;
		float _uvY = (_uv.w - _uv.y) / _height;

		int _count = allPoints.Count;
		UIVertex _uiVertex;
        //添加顶点
        for (int i = 0; i < _count; i++)
        {
			Vector2 _point = new Vector2 (allPoints [i].x * _width / width, allPoints [i].y * _height / height);
			_uiVertex = new UIVertex();
			_uiVertex.color = color;
			_uiVertex.position = _point - _p; //坐标，为每个顶点坐标减去半长宽值，如图像原点是左下角，此操作就可以得到以图像中心为原点的值
			_uiVertex.uv0 = new Vector2(_point.x * _uvX, _point.y * _uvY); //纹理uv值

			vh.AddVert(_uiVertex);

		}
		// Copies points Count-3 down to 2 onto the bottom edge, keeping x and setting y to 0. That
		// adds Count-4 vertices, or none below 5 points, and _count keeps the running total.
		for (int i = allPoints.Count - 3; i > 1; i--) {
			_count++;
			Vector2 _point = Vector2.right * allPoints[i].x * _width / width;
			_uiVertex = new UIVertex ();
			_uiVertex.color = color;
			_uiVertex.position = _point - _p;
			_uiVertex.uv0 = new Vector2 (_point.x * _uvX, _point.y * _uvY);

			vh.AddVert (_uiVertex);
		}
        //绘制图形
        int _pointNum = _count - 2;
		int _a = _pointNum / 2 + 1;
		// With 6 points, vertices 6 and 7 copy points 3 and 2, and the triangles are
		// (4,5,6),(4,6,3),(3,6,7),(3,7,2), then the else branch gives (2,7,0),(2,0,1).
		for (int i = 0; i < _pointNum / 2; i++, _a--) {
			if (_a + i * 2 + 2 <= _count - 1) {
				vh.AddTriangle (_a, _a + i * 2 + 1, _a + i * 2 + 2);
				vh.AddTriangle (_a, _a + i * 2 + 2, _a - 1);
			} else {
				vh.AddTriangle (_a, _a + i * 2 + 1, 0);
				vh.AddTriangle (_a, 0, _a - 1);
			}
		}
	}
}
