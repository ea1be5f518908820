// Stand-in for the Unity engine (UnityEngine.Events): the callback delegates (no argument, one argument).
namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);
}
