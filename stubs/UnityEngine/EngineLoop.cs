// Stand-in for the Unity engine (UnityEngine): the player loop, driven by the host. Each Frame advances
// simulated time, calls Start before a behaviour's first Update, Update, resumes the coroutines whose wait
// is over, calls LateUpdate, and destroys what Destroy queued. Reset tears the scene down between runs.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class EngineLoop
    {
        internal static bool s_BuildingAsset;
        private static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
        private static readonly List<Object> s_ToDestroy = new List<Object>();

        internal static void Register(MonoBehaviour behaviour)
        {
            s_Behaviours.Add(behaviour);
        }

        internal static void QueueDestroy(Object obj)
        {
            s_ToDestroy.Add(obj);
        }

        /// <summary>Runs the factory with every object it creates made part of an asset (no lifecycle).</summary>
        public static GameObject BuildAsset(Func<GameObject> factory)
        {
            bool building = s_BuildingAsset;
            s_BuildingAsset = true;
            try
            {
                return factory();
            }
            finally
            {
                s_BuildingAsset = building;
            }
        }

        /// <summary>One frame of deltaTime real seconds.</summary>
        public static void Frame(float deltaTime)
        {
            Time.frameCount++;
            Time.unscaledDeltaTime = deltaTime;
            Time.unscaledTime += deltaTime;
            Time.realtimeSinceStartup += deltaTime;
            Time.deltaTime = deltaTime * Time.timeScale;
            Time.time += Time.deltaTime;

            s_Behaviours.RemoveAll(b => b.m_Destroyed);
            foreach (var b in s_Behaviours.ToArray())
            {
                if (b.m_Destroyed || !b.enabled || !b.gameObject.IsLive || !b.m_Awoken) continue;
                if (!b.m_Started)
                {
                    b.m_Started = true;
                    b.Send("Start");
                }
                if (!b.m_Destroyed && b.enabled && b.gameObject.IsLive) b.Send("Update");
            }
            foreach (var b in s_Behaviours.ToArray())
                foreach (var c in b.m_Coroutines.ToArray())
                    if (c.Ready) c.Step();
            foreach (var b in s_Behaviours.ToArray())
                if (!b.m_Destroyed && b.m_Started && b.enabled && b.gameObject.IsLive) b.Send("LateUpdate");
            DestroyQueued();
            Input.EndFrame();
        }

        private static void DestroyQueued()
        {
            while (s_ToDestroy.Count > 0)
            {
                var batch = s_ToDestroy.ToArray();
                s_ToDestroy.Clear();
                foreach (var obj in batch) Object.DestroyNow(obj);
            }
        }

        /// <summary>Calls OnApplicationFocus on every active behaviour, as Unity does when the app gains or loses focus.</summary>
        public static void SendFocus(bool hasFocus)
        {
            foreach (var b in s_Behaviours.ToArray())
                if (!b.m_Destroyed && b.gameObject.IsLive)
                    b.Send("OnApplicationFocus", typeof(bool), hasFocus);
        }

        /// <summary>The scene's root objects that hold a behaviour, in the order they came.</summary>
        public static List<GameObject> RootObjects()
        {
            var roots = new List<GameObject>();
            foreach (var b in s_Behaviours)
                if (!b.m_Destroyed && !b.gameObject.m_IsAsset && !roots.Contains(b.transform.root.gameObject))
                    roots.Add(b.transform.root.gameObject);
            return roots;
        }

        /// <summary>Destroys every object of the scene and starts time again from zero.</summary>
        public static void Reset()
        {
            DestroyQueued();
            foreach (var root in RootObjects()) Object.DestroyNow(root);
            s_Behaviours.Clear();
            s_ToDestroy.Clear();
            Application.ClearLogHandlers();
            Input.EndFrame();
            Input.touchCount = 0;
            Time.time = Time.deltaTime = Time.unscaledTime = Time.unscaledDeltaTime = Time.realtimeSinceStartup = 0;
            Time.frameCount = 0;
            Time.timeScale = 1;
        }
    }
}
