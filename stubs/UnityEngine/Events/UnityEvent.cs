// Stand-in for the Unity engine (UnityEngine.Events): an event with one argument and runtime listeners.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    /// <summary>
    /// Listeners added at run time are not serialized: a copy made by Instantiate starts without them.
    /// </summary>
    [Serializable]
    public abstract class UnityEvent<T0>
    {
        private readonly List<UnityAction<T0>> m_Calls = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call)
        {
            m_Calls.Add(call);
        }

        /// <summary>
        /// Calls the listeners in the order they were added; a listener added or removed during the call takes
        /// effect from the next one. Exceptions are not caught, as in Unity.
        /// </summary>
        public void Invoke(T0 arg0)
        {
            foreach (var call in m_Calls.ToArray())
                call(arg0);
        }
    }
}
