// Stand-in for the Unity engine (UnityEngine): a 2D texture (no pixels; the size is not kept).
namespace UnityEngine
{
    public class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
        }
    }
}
