// Stand-in for the Unity engine (UnityEngine.EventSystems): the data of a pointer (finger or mouse) event.
namespace UnityEngine.EventSystems
{
    /// <summary>
    /// Filled by whoever sends the events (the host): positions are in screen pixels.
    /// </summary>
    public class PointerEventData : BaseEventData
    {
        public PointerEventData(EventSystem eventSystem) : base(eventSystem)
        {
        }

        /// <summary>The object the pointer is over.</summary>
        public GameObject pointerEnter { get; set; }

        /// <summary>The object that receives the drag.</summary>
        public GameObject pointerDrag { get; set; }

        /// <summary>The current pointer position.</summary>
        public Vector2 position { get; set; }
    }
}
