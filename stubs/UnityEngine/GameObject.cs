// Stand-in for the Unity engine: GameObject, a named node that carries components and an active flag.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_kComponents = new List<Component>();
        internal bool m_bActiveSelf = true;
        /// <summary>Root of a prefab kept by the engine: never in the scene, never active in hierarchy.</summary>
        internal bool m_bTemplate;
        internal bool m_bDontDestroyOnLoad;
        Transform m_kTransform;

        public int layer { get; set; }
        public string tag { get; set; }

        public GameObject() : this("New Game Object") { }

        public GameObject(string name) : this(name, true) { }

        public GameObject(string name, params Type[] components) : this(name, true)
        {
            foreach (Type t in components)
                AddComponent(t);
        }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            tag = "Untagged";
            m_kTransform = new Transform();
            m_kTransform.m_kGameObject = this;
            m_kComponents.Add(m_kTransform);
            if (inScene)
                Engine.Register(this);
        }

        public Transform transform { get { return m_kTransform; } }

        public GameObject gameObject { get { return this; } }

        public bool activeSelf { get { return m_bActiveSelf; } }

        public bool activeInHierarchy
        {
            get
            {
                if (!m_bActiveSelf || m_bTemplate || m_bDestroyed) return false;
                Transform p = m_kTransform.parent;
                return p == null || p.gameObject.activeInHierarchy;
            }
        }

        public void SetActive(bool value)
        {
            if (m_bActiveSelf == value) return;
            m_bActiveSelf = value;
            Engine.Refresh(this);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type componentType) { return Engine.AddComponent(this, componentType, true); }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

        public Component GetComponent(Type type)
        {
            foreach (Component c in m_kComponents)
                if (type.IsInstanceOfType(c) && !c.m_bDestroyed) return c;
            return null;
        }

        public Component GetComponent(string type)
        {
            foreach (Component c in m_kComponents)
                if (c.GetType().Name == type && !c.m_bDestroyed) return c;
            return null;
        }

        public T[] GetComponents<T>()
        {
            List<T> list = new List<T>();
            Collect(typeof(T), list, false, true, false);
            return list.ToArray();
        }

        public Component[] GetComponents(Type type)
        {
            List<Component> list = new List<Component>();
            Collect(type, list, false, true, false);
            return list.ToArray();
        }

        public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }

        public T GetComponentInChildren<T>(bool includeInactive)
        {
            List<T> list = new List<T>();
            Collect(typeof(T), list, true, includeInactive, true);
            return list.Count > 0 ? list[0] : default(T);
        }

        public Component GetComponentInChildren(Type type)
        {
            List<Component> list = new List<Component>();
            Collect(type, list, true, false, true);
            return list.Count > 0 ? list[0] : null;
        }

        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> list = new List<T>();
            Collect(typeof(T), list, true, includeInactive, false);
            return list.ToArray();
        }

        public void GetComponentsInChildren<T>(bool includeInactive, List<T> result)
        {
            result.Clear();
            Collect(typeof(T), result, true, includeInactive, false);
        }

        public Component[] GetComponentsInChildren(Type type, bool includeInactive)
        {
            List<Component> list = new List<Component>();
            Collect(type, list, true, includeInactive, false);
            return list.ToArray();
        }

        public T GetComponentInParent<T>()
        {
            for (Transform t = m_kTransform; t != null; t = t.parent)
            {
                if (!t.gameObject.activeInHierarchy) continue;
                object c = t.gameObject.GetComponent(typeof(T));
                if (c != null) return (T)c;
            }
            return default(T);
        }

        public T[] GetComponentsInParent<T>(bool includeInactive)
        {
            List<T> list = new List<T>();
            for (Transform t = m_kTransform; t != null; t = t.parent)
                if (includeInactive || t.gameObject.activeInHierarchy)
                    t.gameObject.Collect(typeof(T), list, false, true, false);
            return list.ToArray();
        }

        /// <summary>Depth first, this object first; inactive objects skipped unless includeInactive.</summary>
        internal void Collect<T>(Type type, List<T> list, bool children, bool includeInactive, bool firstOnly)
        {
            if (!includeInactive && !activeInHierarchy) return;
            foreach (Component c in m_kComponents)
            {
                if (c.m_bDestroyed || !type.IsInstanceOfType(c)) continue;
                list.Add((T)(object)c);
                if (firstOnly) return;
            }
            if (!children) return;
            foreach (Transform child in m_kTransform.m_kChildren)
            {
                child.gameObject.Collect(type, list, true, includeInactive, firstOnly);
                if (firstOnly && list.Count > 0) return;
            }
        }

        public void SendMessage(string methodName) { Engine.SendMessage(this, methodName, null, false, false); }

        public void SendMessage(string methodName, object value) { Engine.SendMessage(this, methodName, value, true, false); }

        /// <summary>An active object by name, or by path ("/Root/Child") from a root.</summary>
        public static GameObject Find(string name) { return Engine.FindByName(name); }
    }
}
