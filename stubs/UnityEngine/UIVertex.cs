// Stand-in for the Unity engine (UnityEngine): one vertex of a UI mesh (position, colour, texture coordinate).
namespace UnityEngine
{
    public struct UIVertex
    {
        public Vector3 position;
        public Color32 color;
        public Vector2 uv0;
    }
}
