// Stand-in for the Unity engine (UnityEngine): a font, as plain state: its line height in pixels at size 1.
namespace UnityEngine
{
    public sealed class Font : Object
    {
        public int lineHeight { get; set; } = 1;
    }
}
