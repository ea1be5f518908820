// Stand-in for the Unity engine (UnityEngine.UI): a button, as plain state (the scripts take clicks through their
// own listeners and only read and set interactable).
namespace UnityEngine.UI
{
    public class Button : Selectable
    {
    }
}
