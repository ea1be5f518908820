// Stand-in for the Unity engine (UnityEngine): the canvas that UI is placed on. Every canvas here is a
// screen-space overlay, so it has no camera.
namespace UnityEngine
{
    public sealed class Canvas : Behaviour
    {
        public Camera worldCamera
        {
            get { return null; }
        }
    }
}
