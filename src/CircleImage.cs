/*
 * Builds a filled circle or sector mesh from a centre vertex plus rim vertices spaced 2π/segements
 * counterclockwise from angle 0, fanned into triangles. The radius is half the rect's smaller
 * side, and UVs are placed around the centre of the sprite's outer UV rect.
 */
using UnityEngine;
using UnityEngine.Sprites;
using UnityEngine.UI;

public class CircleImage : Image
{
	/// 圆的分割线段数--越大越精确
	public int segements = 40;
	/// 填充比例(0-1)
	public float fillPercent = 1;

	protected override void OnPopulateMesh(VertexHelper vh)
	{
		vh.Clear();
		float _width = rectTransform.rect.width;
		float _height = rectTransform.rect.height;
		float _radius = 0.5f * Mathf.Min (_width, _height);

		float _angle = Mathf.PI * 2 / segements;
		// Rim vertex count, truncated: 40 segments at 0.5 give 20 rim vertices, from 0° to 171°.
		int _c = (int)(segements * fillPercent);

		Vector4 _uv = overrideSprite != null ? DataUtility.GetOuterUV(overrideSprite) : Vector4.zero;
		float _uvCenterX = (_uv.x + _uv.z) * 0.5f;
		float _uvCenterY = (_uv.y + _uv.w) * 0.5f;
		float _uvScaleX = (_uv.z - _uv.x) / _width;
		float _uvScaleY = (_uv.w - _uv.y) / _height;

		float _angleTmp = 0;
		UIVertex _uiVertex;
		int _count;
		int _countFan;
		Vector2 _p = Vector2.zero;
		//顶点
		_count = _c + 1;
		_uiVertex = new UIVertex ();
		_uiVertex.color = color;
		_uiVertex.position = _p;
		_uiVertex.uv0 = new Vector2(_p.x * _uvScaleX + _uvCenterX, _p.y * _uvScaleY + _uvCenterY);
		vh.AddVert(_uiVertex);
        //获取各顶点坐标
		for (int i = 1; i < _count; i++)
        {
			float _x = Mathf.Cos (_angleTmp);
			float _y = Mathf.Sin (_angleTmp);
			_p = new Vector2 (_x * _radius, _y * _radius);
			_angleTmp += _angle;
			_uiVertex = new UIVertex ();
			_uiVertex.color = color;
			_uiVertex.position = _p;
			_uiVertex.uv0 = new Vector2(_p.x * _uvScaleX + _uvCenterX, _p.y * _uvScaleY + _uvCenterY);

			vh.AddVert (_uiVertex);
		}

        //绘制圆形
		_countFan = _c * 3;
		// Emits _c-1 triangles (j,0,j+1) for j from 1, each joining neighbouring rim vertices
		// through the centre.
		for (int i = 0, j = 1; i < _countFan - 3; i += 3, j++)
        {
			vh.AddTriangle (j, 0, j + 1);
		}

        //补充缺少的三角形
		if (fillPercent == 1f) {
			vh.AddTriangle (_count - 1, 0, 1);
		}
	}
}
