// Stand-in for the Unity engine (UnityEngine.SceneManagement): the namespace the scripts import; nothing
// in it is called, since the app has one scene. C# knows a namespace only by a type in it, hence the empty
// SceneManager.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
    }
}
