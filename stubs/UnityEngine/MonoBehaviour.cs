// Stand-in for the Unity engine (UnityEngine): MonoBehaviour, with the lifecycle messages called by name as
// Unity calls them (any visibility, the most derived declaration) and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool m_Awoken, m_EnableSent, m_Started;
        internal readonly List<Coroutine> m_Coroutines = new List<Coroutine>();

        private static readonly Dictionary<(Type, string), MethodInfo> s_Messages =
            new Dictionary<(Type, string), MethodInfo>();

        internal static MethodInfo FindMessage(Type type, string message, Type arg = null)
        {
            lock (s_Messages)
            {
                if (s_Messages.TryGetValue((type, message), out var cached)) return cached;
                MethodInfo found = null;
                for (Type t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
                    found = t.GetMethod(message,
                        BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly,
                        null, arg == null ? Type.EmptyTypes : new[] { arg }, null);
                s_Messages[(type, message)] = found;
                return found;
            }
        }

        /// <summary>Calls a message if the script declares it; an exception is logged, as Unity does.</summary>
        internal object Send(string message, Type arg = null, object value = null)
        {
            MethodInfo method = FindMessage(GetType(), message, arg);
            if (method == null) return null;
            try
            {
                return method.Invoke(this, arg == null ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
                return null;
            }
        }

        internal void AwakeAndEnable()
        {
            if (!m_Awoken)
            {
                m_Awoken = true;
                Send("Awake");
            }
            if (enabled && !m_EnableSent && gameObject.IsLive && !m_Destroyed)
            {
                m_EnableSent = true;
                Send("OnEnable");
            }
        }

        internal void DisableIfEnabled()
        {
            if (!m_EnableSent) return;
            m_EnableSent = false;
            Send("OnDisable");
        }

        internal void SendDestroy()
        {
            StopAllCoroutines();
            if (m_Awoken && !m_Destroyed) Send("OnDestroy");
        }

        internal override void DestroyComponent()
        {
            if (gameObject.IsLive) DisableIfEnabled();
            SendDestroy();
            base.DestroyComponent();
        }

        #region coroutines

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Begin(routine, null);
        }

        public Coroutine StartCoroutine(string methodName)
        {
            MethodInfo method = GetType().GetMethod(methodName,
                BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (method == null)
            {
                Debug.LogError($"Coroutine '{methodName}' couldn't be started!");
                return null;
            }
            return Begin((IEnumerator)method.Invoke(this, null), methodName);
        }

        private Coroutine Begin(IEnumerator routine, string methodName)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError($"Coroutine couldn't be started because the the game object '{name}' is inactive!");
                return null;
            }
            var coroutine = new Coroutine(this, routine, methodName);
            m_Coroutines.Add(coroutine);
            coroutine.Step();
            return coroutine;
        }

        public void StopCoroutine(Coroutine routine)
        {
            if (routine == null) return;
            routine.Stop();
        }

        public void StopCoroutine(string methodName)
        {
            foreach (var c in m_Coroutines.ToArray())
                if (c.m_MethodName == methodName) c.Stop();
        }

        public void StopAllCoroutines()
        {
            foreach (var c in m_Coroutines.ToArray()) c.Stop();
        }

        #endregion
    }
}
