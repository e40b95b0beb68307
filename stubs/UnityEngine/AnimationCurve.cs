// Stand-in for the Unity engine: AnimationCurve and Keyframe (Hermite between keys, clamped outside).
using System;

namespace UnityEngine
{
    [Serializable]
    public struct Keyframe
    {
        public float time;
        public float value;
        public float inTangent;
        public float outTangent;

        public Keyframe(float time, float value) { this.time = time; this.value = value; inTangent = 0f; outTangent = 0f; }

        public Keyframe(float time, float value, float inTangent, float outTangent)
        {
            this.time = time;
            this.value = value;
            this.inTangent = inTangent;
            this.outTangent = outTangent;
        }
    }

    [Serializable]
    public class AnimationCurve
    {
        Keyframe[] m_kKeys;

        public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }

        public AnimationCurve() : this(new Keyframe[0]) { }

        public Keyframe[] keys
        {
            get { return (Keyframe[])m_kKeys.Clone(); }
            set
            {
                m_kKeys = value == null ? new Keyframe[0] : (Keyframe[])value.Clone();
                Array.Sort(m_kKeys, (a, b) => a.time.CompareTo(b.time));
            }
        }

        public int length { get { return m_kKeys.Length; } }

        public Keyframe this[int index] { get { return m_kKeys[index]; } }

        public float Evaluate(float time)
        {
            if (m_kKeys.Length == 0) return 0f;
            if (time <= m_kKeys[0].time) return m_kKeys[0].value;
            Keyframe last = m_kKeys[m_kKeys.Length - 1];
            if (time >= last.time) return last.value;
            int i = 1;
            while (m_kKeys[i].time < time) i++;
            Keyframe k0 = m_kKeys[i - 1], k1 = m_kKeys[i];
            float dt = k1.time - k0.time;
            if (dt <= 0f) return k1.value;
            if (float.IsInfinity(k0.outTangent) || float.IsInfinity(k1.inTangent)) return k0.value;
            float t = (time - k0.time) / dt;
            float t2 = t * t, t3 = t2 * t;
            float h00 = 2f * t3 - 3f * t2 + 1f, h10 = t3 - 2f * t2 + t, h01 = -2f * t3 + 3f * t2, h11 = t3 - t2;
            return h00 * k0.value + h10 * dt * k0.outTangent + h01 * k1.value + h11 * dt * k1.inTangent;
        }

        public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd)
        {
            float tangent = (valueEnd - valueStart) / (timeEnd - timeStart);
            // When timeStart equals timeEnd, this gives two keys at the same time with an infinite
            // or NaN tangent, unlike Unity, which gives a curve with the single key (timeStart,
            // valueStart).
            return new AnimationCurve(new Keyframe(timeStart, valueStart, 0f, tangent), new Keyframe(timeEnd, valueEnd, tangent, 0f));
        }
    }
}
