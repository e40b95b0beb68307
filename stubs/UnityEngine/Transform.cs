// Stand-in for the Unity engine: Transform, the parent/child tree with local and world placement.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> m_kChildren = new List<Transform>();
        internal Transform m_kParent;
        Vector3 m_kLocalPosition = Vector3.zero;
        Quaternion m_kLocalRotation = Quaternion.identity;
        Vector3 m_kLocalScale = Vector3.one;

        internal Transform() { }

        public Vector3 localPosition { get { return m_kLocalPosition; } set { m_kLocalPosition = value; } }
        public Quaternion localRotation { get { return m_kLocalRotation; } set { m_kLocalRotation = value; } }
        public Vector3 localScale { get { return m_kLocalScale; } set { m_kLocalScale = value; } }

        public Vector3 position
        {
            get { return m_kParent == null ? m_kLocalPosition : m_kParent.TransformPoint(m_kLocalPosition); }
            set { m_kLocalPosition = m_kParent == null ? value : m_kParent.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return m_kParent == null ? m_kLocalRotation : m_kParent.rotation * m_kLocalRotation; }
            set { m_kLocalRotation = m_kParent == null ? value : Quaternion.Inverse(m_kParent.rotation) * value; }
        }

        public Vector3 lossyScale
        {
            get { return m_kParent == null ? m_kLocalScale : Vector3.Scale(m_kParent.lossyScale, m_kLocalScale); }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value); }
        }

        public Vector3 localEulerAngles
        {
            get { return m_kLocalRotation.eulerAngles; }
            set { m_kLocalRotation = Quaternion.Euler(value); }
        }

        public Vector3 forward
        {
            get { return rotation * Vector3.forward; }
            set { rotation = Quaternion.LookRotation(value); }
        }

        public Vector3 right { get { return rotation * Vector3.right; } }
        public Vector3 up { get { return rotation * Vector3.up; } }

        public Vector3 TransformPoint(Vector3 position)
        {
            Vector3 v = m_kLocalPosition + m_kLocalRotation * Vector3.Scale(m_kLocalScale, position);
            return m_kParent == null ? v : m_kParent.TransformPoint(v);
        }

        public Vector3 InverseTransformPoint(Vector3 position)
        {
            Vector3 v = m_kParent == null ? position : m_kParent.InverseTransformPoint(position);
            v = Quaternion.Inverse(m_kLocalRotation) * (v - m_kLocalPosition);
            return new Vector3(Div(v.x, m_kLocalScale.x), Div(v.y, m_kLocalScale.y), Div(v.z, m_kLocalScale.z));
        }

        static float Div(float a, float b) { return b == 0f ? 0f : a / b; }

        public void LookAt(Transform target) { LookAt(target.position, Vector3.up); }

        public void LookAt(Vector3 worldPosition) { LookAt(worldPosition, Vector3.up); }

        public void LookAt(Vector3 worldPosition, Vector3 worldUp)
        {
            Vector3 d = worldPosition - position;
            if (d.sqrMagnitude > 1e-10f)
                rotation = Quaternion.LookRotation(d, worldUp);
        }

        public Transform parent
        {
            get { return m_kParent; }
            set { SetParent(value, true); }
        }

        public void SetParent(Transform parent) { SetParent(parent, true); }

        public void SetParent(Transform parent, bool worldPositionStays)
        {
            if (parent == m_kParent) return;
            Vector3 pos = position;
            Quaternion rot = rotation;
            Vector3 scale = lossyScale;
            if (m_kParent != null) m_kParent.m_kChildren.Remove(this);
            m_kParent = parent;
            if (parent != null) parent.m_kChildren.Add(this);
            if (worldPositionStays)
            {
                position = pos;
                rotation = rot;
                Vector3 ps = parent == null ? Vector3.one : parent.lossyScale;
                m_kLocalScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
            }
            Engine.OnParentChanged(gameObject);
        }

        public Transform root
        {
            get
            {
                Transform t = this;
                while (t.m_kParent != null) t = t.m_kParent;
                return t;
            }
        }

        public int childCount { get { return m_kChildren.Count; } }

        public Transform GetChild(int index) { return m_kChildren[index]; }

        public void SetAsFirstSibling()
        {
            // A root transform is left where it is in this stub, unlike Unity, which moves it
            // first among the scene's root objects.
            if (m_kParent == null) return;
            m_kParent.m_kChildren.Remove(this);
            m_kParent.m_kChildren.Insert(0, this);
        }

        /// <summary>A child by name, or a path of names separated by '/'.</summary>
        public Transform Find(string name)
        {
            Transform t = this;
            foreach (string part in name.Split('/'))
            {
                Transform found = null;
                foreach (Transform child in t.m_kChildren)
                {
                    if (child.name == part && !child.m_bDestroyed)
                    {
                        found = child;
                        break;
                    }
                }
                if (found == null) return null;
                t = found;
            }
            return t;
        }

        public Transform FindChild(string name) { return Find(name); }

        public IEnumerator GetEnumerator() { return m_kChildren.ToArray().GetEnumerator(); }
    }
}
