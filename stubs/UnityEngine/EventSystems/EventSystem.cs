// Stand-in for the Unity engine (UnityEngine.EventSystems): the event system, as plain state. The host sends the
// pointer events itself through ExecuteEvents; no component here reads input.
namespace UnityEngine.EventSystems
{
    public class EventSystem : UIBehaviour
    {
        public static EventSystem current { get; set; }
    }
}
