// Stand-in for the Unity engine (UnityEngine): Component, what every part of a GameObject derives from.
using System;

namespace UnityEngine
{
    public class Component : Object
    {
        private GameObject m_GameObject;

        internal void Attach(GameObject go)
        {
            m_GameObject = go;
        }

        public GameObject gameObject
        {
            get { return m_GameObject; }
        }

        public Transform transform
        {
            get { return m_GameObject.transform; }
        }

        public override string name
        {
            get { return m_GameObject.name; }
            set { m_GameObject.name = value; }
        }

        public T GetComponent<T>()
        {
            return m_GameObject.GetComponent<T>();
        }

        public T[] GetComponents<T>()
        {
            return m_GameObject.GetComponents<T>();
        }

        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            return m_GameObject.GetComponentInChildren<T>(includeInactive);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            return m_GameObject.GetComponentsInChildren<T>(includeInactive);
        }

        internal virtual void DestroyComponent()
        {
            // Destroying a Transform throws here, unlike Unity, which only logs an error and keeps
            // the component.
            if (this is Transform) throw new InvalidOperationException("Can't destroy Transform component.");
            m_Destroyed = true;
            m_GameObject.m_Components.RemoveAll(c => ReferenceEquals(c, this));
        }
    }
}
