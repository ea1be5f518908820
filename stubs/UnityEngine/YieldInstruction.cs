// Stand-in for the Unity engine (UnityEngine): the base of what a coroutine may yield.
namespace UnityEngine
{
    public class YieldInstruction
    {
    }
}
