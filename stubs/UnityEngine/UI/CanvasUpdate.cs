// Stand-in for the Unity engine (UnityEngine.UI): the stages of a canvas update (only the one that builds meshes).
namespace UnityEngine.UI
{
    public enum CanvasUpdate
    {
        PreRender = 3
    }
}
