// Stand-in for the Unity engine: colliders. Engine.Frame() turns overlapping world bounds of enabled
// colliders into OnTriggerEnter/OnTriggerExit; the rest of physics is not simulated.
namespace UnityEngine
{
    public class Collider : Component
    {
        bool m_bEnabled = true;

        public bool enabled { get { return m_bEnabled; } set { m_bEnabled = value; } }


        /// <summary>World-space box around the collider.</summary>
        public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }

        internal Bounds WorldBox(Vector3 center, Vector3 size)
        {
            Transform t = transform;
            Vector3 s = t.lossyScale;
            Vector3 half = Vector3.Scale(size, new Vector3(Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z))) * 0.5f;
            Quaternion r = t.rotation;
            Vector3 ax = r * new Vector3(half.x, 0f, 0f), ay = r * new Vector3(0f, half.y, 0f), az = r * new Vector3(0f, 0f, half.z);
            Vector3 ext = new Vector3(
                Mathf.Abs(ax.x) + Mathf.Abs(ay.x) + Mathf.Abs(az.x),
                Mathf.Abs(ax.y) + Mathf.Abs(ay.y) + Mathf.Abs(az.y),
                Mathf.Abs(ax.z) + Mathf.Abs(ay.z) + Mathf.Abs(az.z));
            return new Bounds(t.TransformPoint(center), ext * 2f);
        }
    }

    public class BoxCollider : Collider
    {
        public BoxCollider() { size = Vector3.one; }

        public Vector3 center { get; set; }
        public Vector3 size { get; set; }

        public override Bounds bounds { get { return WorldBox(center, size); } }
    }

    public class SphereCollider : Collider
    {
        public SphereCollider() { radius = 0.5f; }

        public Vector3 center { get; set; }
        public float radius { get; set; }

        public override Bounds bounds { get { return WorldBox(center, Vector3.one * (radius * 2f)); } }
    }

    public class CapsuleCollider : Collider
    {
        /// <summary>
        /// Radius is fixed at 0.5 here, with no property to change it, unlike Unity's settable
        /// CapsuleCollider.radius.
        /// </summary>
        float m_fRadius = 0.5f;

        public CapsuleCollider() { height = 2f; }

        public Vector3 center { get; set; }
        public float height { get; set; }

        /// <summary>Upright (along y), as the player's collider stands.</summary>
        public override Bounds bounds
        {
            get
            {
                float d = m_fRadius * 2f;
                return WorldBox(center, new Vector3(d, Mathf.Max(height, d), d));
            }
        }
    }
}
