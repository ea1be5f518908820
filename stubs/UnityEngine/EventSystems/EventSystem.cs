// Stand-in for the Unity engine (UnityEngine.EventSystems): the event system, only as the type that event data
// is made for. The host sends the pointer events itself through ExecuteEvents; no component here reads input.
namespace UnityEngine.EventSystems
{
    public class EventSystem : UIBehaviour
    {
    }
}
