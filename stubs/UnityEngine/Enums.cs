// Stand-in for the Unity engine (UnityEngine): small enums (KeyCode, LogType, FontStyle, TextAnchor).
namespace UnityEngine
{
    public enum KeyCode
    {
        Escape = 27
    }

    public enum LogType
    {
        Error = 0,
        Log = 3,
        Exception = 4
    }

    public enum FontStyle
    {
        Normal = 0
    }

    public enum TextAnchor
    {
        UpperLeft = 0
    }
}
