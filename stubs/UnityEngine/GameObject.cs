// Stand-in for the Unity engine (UnityEngine): GameObject, its components, activation and the lifecycle
// messages that activation sends (Awake, OnEnable, OnDisable, OnDestroy).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_Components = new List<Component>();
        private bool m_ActiveSelf = true;
        /// <summary>Part of a prefab asset (or a clone still being built): no lifecycle runs.</summary>
        internal bool m_IsAsset;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name) : this(name, null)
        {
        }

        /// <summary>The scripts and the host only ever ask for a RectTransform here.</summary>
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            m_IsAsset = EngineLoop.s_BuildingAsset;
            // Only RectTransform is looked for among the listed types: any other type is ignored
            // and gets no component, unlike Unity, which adds a component of every type in the
            // list.
            bool rect = components != null && Array.IndexOf(components, typeof(RectTransform)) >= 0;
            Transform t = rect ? new RectTransform() : new Transform();
            t.Attach(this);
            m_Components.Add(t);
        }

        public Transform transform
        {
            get { return (Transform)m_Components[0]; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return m_ActiveSelf; }
        }

        public bool activeInHierarchy
        {
            get
            {
                if (!m_ActiveSelf || m_Destroyed) return false;
                Transform parent = transform.parent;
                return parent == null || parent.gameObject.activeInHierarchy;
            }
        }

        internal bool IsLive
        {
            get { return !m_IsAsset && activeInHierarchy; }
        }

        public void SetActive(bool value)
        {
            if (m_Destroyed || m_ActiveSelf == value) return;
            bool was = IsLive;
            m_ActiveSelf = value;
            bool now = IsLive;
            if (!was && now) Activate();
            else if (was && !now) Deactivate();
        }

        #region components

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        private Component AddComponent(Type componentType)
        {
            var component = (Component)Activator.CreateInstance(componentType, true);
            component.Attach(this);
            m_Components.Add(component);
            Serialization.FillNulls(component);
            if (!m_IsAsset && component is MonoBehaviour mb)
            {
                EngineLoop.Register(mb);
                if (activeInHierarchy) mb.AwakeAndEnable();
            }
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (var c in m_Components)
                if (c is T t && !c.m_Destroyed) return t;
            return default(T);
        }

        public T[] GetComponents<T>()
        {
            var list = new List<T>();
            foreach (var c in m_Components)
                if (c is T t && !c.m_Destroyed) list.Add(t);
            return list.ToArray();
        }

        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            var all = GetComponentsInChildren<T>(includeInactive);
            return all.Length > 0 ? all[0] : default(T);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var list = new List<T>();
            Collect(this, list, includeInactive);
            return list.ToArray();
        }

        private static void Collect<T>(GameObject go, List<T> list, bool includeInactive)
        {
            if (!includeInactive && !go.activeInHierarchy) return;
            list.AddRange(go.GetComponents<T>());
            foreach (var child in go.transform.m_Children.ToArray())
                Collect(child.gameObject, list, includeInactive);
        }

        #endregion

        #region lifecycle

        /// <summary>All objects of the hierarchy, this one first (pre-order).</summary>
        internal List<GameObject> Hierarchy(bool activeOnly)
        {
            var list = new List<GameObject>();
            AddTo(this, list, activeOnly);
            return list;
        }

        private static void AddTo(GameObject go, List<GameObject> list, bool activeOnly)
        {
            list.Add(go);
            foreach (var child in go.transform.m_Children.ToArray())
                if (!activeOnly || child.gameObject.m_ActiveSelf)
                    AddTo(child.gameObject, list, activeOnly);
        }

        /// <summary>Awake and OnEnable, in hierarchy order, for what just became active.</summary>
        internal void Activate()
        {
            foreach (var go in Hierarchy(true))
                foreach (var c in go.m_Components.ToArray())
                    if (c is MonoBehaviour mb && go.IsLive && !mb.m_Destroyed)
                        mb.AwakeAndEnable();
        }

        /// <summary>OnDisable for what was enabled; the coroutines of the hierarchy stop.</summary>
        internal void Deactivate()
        {
            foreach (var go in Hierarchy(true))
                foreach (var c in go.m_Components.ToArray())
                    if (c is MonoBehaviour mb)
                    {
                        mb.StopAllCoroutines();
                        mb.DisableIfEnabled();
                    }
        }

        /// <summary>A clone or a new root joins the scene: its behaviours register and, when active, wake.</summary>
        internal void EnterScene()
        {
            foreach (var go in Hierarchy(false))
            {
                go.m_IsAsset = false;
                foreach (var c in go.m_Components)
                    if (c is MonoBehaviour mb) EngineLoop.Register(mb);
            }
            if (IsLive) Activate();
        }

        internal void DestroyHierarchy()
        {
            if (m_Destroyed) return;
            var all = Hierarchy(false);
            if (IsLive) Deactivate();
            foreach (var go in all)
                foreach (var c in go.m_Components.ToArray())
                    if (c is MonoBehaviour mb) mb.SendDestroy();
            transform.SetParentRaw(null, true);
            foreach (var go in all)
            {
                foreach (var c in go.m_Components) c.m_Destroyed = true;
                go.m_Destroyed = true;
            }
        }

        internal GameObject CloneTree(Dictionary<Object, Object> map)
        {
            bool building = EngineLoop.s_BuildingAsset;
            EngineLoop.s_BuildingAsset = true;
            try
            {
                var copy = new GameObject(name, transform is RectTransform ? new[] { typeof(RectTransform) } : null);
                copy.m_ActiveSelf = m_ActiveSelf;
                map[this] = copy;
                map[transform] = copy.transform;
                for (int i = 1; i < m_Components.Count; i++)
                {
                    var c = m_Components[i];
                    if (c.m_Destroyed) continue;
                    var cc = (Component)Activator.CreateInstance(c.GetType(), true);
                    cc.Attach(copy);
                    copy.m_Components.Add(cc);
                    map[c] = cc;
                }
                foreach (var child in transform.m_Children)
                    child.gameObject.CloneTree(map).transform.SetParentRaw(copy.transform, false);
                return copy;
            }
            finally
            {
                EngineLoop.s_BuildingAsset = building;
            }
        }

        #endregion
    }
}
