// Stand-in for the Unity engine (UnityEngine): a font. None is loaded here (Text.font is null); the scripts only
// name the type and its line height.
namespace UnityEngine
{
    public sealed class Font : Object
    {
        public int lineHeight { get; } = 1;
    }
}
