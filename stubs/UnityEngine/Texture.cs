// Stand-in for the Unity engine (UnityEngine): a texture, as plain state (no pixels).
namespace UnityEngine
{
    public class Texture : Object
    {
    }
}
