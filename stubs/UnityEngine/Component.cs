// Stand-in for the Unity engine: Component and Behaviour, the parts carried by a GameObject.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject m_kGameObject;

        public GameObject gameObject { get { return m_kGameObject; } }

        /// <summary>
        /// With no game object this gives null here, while in Unity every component belongs to a
        /// game object.
        /// </summary>
        public Transform transform { get { return m_kGameObject == null ? null : m_kGameObject.transform; } }

        /// <summary>
        /// A component with no game object keeps a name of its own here; in Unity this always reads
        /// and writes its game object's name.
        /// </summary>
        public override string name
        {
            get { return m_kGameObject == null ? base.name : m_kGameObject.name; }
            set { if (m_kGameObject == null) base.name = value; else m_kGameObject.name = value; }
        }

        public string tag
        {
            get { return m_kGameObject.tag; }
            set { m_kGameObject.tag = value; }
        }

        public T GetComponent<T>() { return m_kGameObject.GetComponent<T>(); }

        public Component GetComponent(Type type) { return m_kGameObject.GetComponent(type); }

        public Component GetComponent(string type) { return m_kGameObject.GetComponent(type); }

        public T[] GetComponents<T>() { return m_kGameObject.GetComponents<T>(); }

        public Component[] GetComponents(Type type) { return m_kGameObject.GetComponents(type); }

        public T GetComponentInChildren<T>() { return m_kGameObject.GetComponentInChildren<T>(); }

        public T GetComponentInChildren<T>(bool includeInactive) { return m_kGameObject.GetComponentInChildren<T>(includeInactive); }

        public Component GetComponentInChildren(Type t) { return m_kGameObject.GetComponentInChildren(t); }

        public T[] GetComponentsInChildren<T>() { return m_kGameObject.GetComponentsInChildren<T>(); }

        public T[] GetComponentsInChildren<T>(bool includeInactive) { return m_kGameObject.GetComponentsInChildren<T>(includeInactive); }

        public void GetComponentsInChildren<T>(bool includeInactive, List<T> result) { m_kGameObject.GetComponentsInChildren(includeInactive, result); }

        public Component[] GetComponentsInChildren(Type t, bool includeInactive) { return m_kGameObject.GetComponentsInChildren(t, includeInactive); }

        public T GetComponentInParent<T>() { return m_kGameObject.GetComponentInParent<T>(); }

        public T[] GetComponentsInParent<T>(bool includeInactive) { return m_kGameObject.GetComponentsInParent<T>(includeInactive); }

        public void SendMessage(string methodName) { m_kGameObject.SendMessage(methodName); }

        public void SendMessage(string methodName, object value) { m_kGameObject.SendMessage(methodName, value); }
    }

    public class Behaviour : Component
    {
        internal bool m_bEnabled = true;

        public bool enabled
        {
            get { return m_bEnabled; }
            set
            {
                if (m_bEnabled == value) return;
                m_bEnabled = value;
                if (m_kGameObject != null)
                    Engine.RefreshOne(this);
            }
        }

        public bool isActiveAndEnabled
        {
            get { return m_bEnabled && m_kGameObject != null && m_kGameObject.activeInHierarchy; }
        }
    }
}
