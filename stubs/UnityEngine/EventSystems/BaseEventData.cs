// Stand-in for the Unity engine (UnityEngine.EventSystems): the data sent with an event.
namespace UnityEngine.EventSystems
{
    public class BaseEventData
    {
        /// <summary>The event system may be null (EventSystem.current when the scene has none).</summary>
        public BaseEventData(EventSystem eventSystem)
        {
        }
    }
}
