// Stand-in for the Unity engine (UnityEngine): a camera, as plain state (nothing is drawn).
namespace UnityEngine
{
    public sealed class Camera : Behaviour
    {
    }
}
