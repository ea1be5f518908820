// Stand-in for the Unity engine (UnityEngine.EventSystems): sends an event to the handler components of an object
// or of the first of its parents that has one.
using System;
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    public static class ExecuteEvents
    {
        public delegate void EventFunction<T1>(T1 handler, BaseEventData eventData);

        public static EventFunction<IPointerDownHandler> pointerDownHandler { get; } =
            (handler, eventData) => handler.OnPointerDown((PointerEventData)eventData);

        public static EventFunction<IPointerUpHandler> pointerUpHandler { get; } =
            (handler, eventData) => handler.OnPointerUp((PointerEventData)eventData);

        public static EventFunction<IPointerClickHandler> pointerClickHandler { get; } =
            (handler, eventData) => handler.OnPointerClick((PointerEventData)eventData);

        public static EventFunction<IPointerEnterHandler> pointerEnterHandler { get; } =
            (handler, eventData) => handler.OnPointerEnter((PointerEventData)eventData);

        public static EventFunction<IBeginDragHandler> beginDragHandler { get; } =
            (handler, eventData) => handler.OnBeginDrag((PointerEventData)eventData);

        public static EventFunction<IDragHandler> dragHandler { get; } =
            (handler, eventData) => handler.OnDrag((PointerEventData)eventData);

        public static EventFunction<IEndDragHandler> endDragHandler { get; } =
            (handler, eventData) => handler.OnEndDrag((PointerEventData)eventData);

        /// <summary>
        /// The components of target that implement T and, when they are behaviours, are active and enabled. An
        /// inactive object has none.
        /// </summary>
        private static List<T> GetEventList<T>(GameObject target) where T : IEventSystemHandler
        {
            var handlers = new List<T>();
            if (target == null || !target.activeInHierarchy) return handlers;
            foreach (var component in target.GetComponents<Component>())
                if (component is T handler && (!(component is Behaviour behaviour) || behaviour.isActiveAndEnabled))
                    handlers.Add(handler);
            return handlers;
        }

        /// <summary>
        /// Calls functor on every handler of target; an exception is logged and the next handler still runs.
        /// True when target had a handler.
        /// </summary>
        public static bool Execute<T>(GameObject target, BaseEventData eventData, EventFunction<T> functor)
            where T : IEventSystemHandler
        {
            var handlers = GetEventList<T>(target);
            foreach (var handler in handlers)
            {
                try
                {
                    functor(handler, eventData);
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
            return handlers.Count > 0;
        }

        /// <summary>
        /// Executes on root or, failing that, on the nearest parent that has a handler; returns the object that
        /// handled the event, or null.
        /// </summary>
        public static GameObject ExecuteHierarchy<T>(GameObject root, BaseEventData eventData,
            EventFunction<T> callbackFunction) where T : IEventSystemHandler
        {
            if (root == null) return null;
            for (Transform t = root.transform; t != null; t = t.parent)
                if (Execute(t.gameObject, eventData, callbackFunction))
                    return t.gameObject;
            return null;
        }

        /// <summary>The object, root or one of its parents, that would handle T, or null.</summary>
        public static GameObject GetEventHandler<T>(GameObject root) where T : IEventSystemHandler
        {
            if (root == null) return null;
            for (Transform t = root.transform; t != null; t = t.parent)
                if (GetEventList<T>(t.gameObject).Count > 0)
                    return t.gameObject;
            return null;
        }
    }
}
