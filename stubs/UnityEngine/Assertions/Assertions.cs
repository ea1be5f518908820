// Stand-in for the Unity engine (UnityEngine.Assertions): the namespace the scripts import; nothing in it
// is called. C# knows a namespace only by a type in it, hence the empty Assert.
namespace UnityEngine.Assertions
{
    public static class Assert
    {
    }
}
