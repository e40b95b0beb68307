// Stand-in for the Unity engine: Random, seeded with a fixed seed so runs repeat.
namespace UnityEngine
{
    public static class Random
    {
        static System.Random s_kRandom = new System.Random(12345);


        /// <summary>Max exclusive.</summary>
        public static int Range(int min, int max)
        {
            if (max <= min) return min;
            return s_kRandom.Next(min, max);
        }

        /// <summary>Max inclusive.</summary>
        public static float Range(float min, float max)
        {
            return min + (float)s_kRandom.NextDouble() * (max - min);
        }

        /// <summary>
        /// Always below 1 here; Unity's Random.value can also return 1.
        /// </summary>
        public static float value { get { return (float)s_kRandom.NextDouble(); } }

        public static Vector3 insideUnitSphere
        {
            get
            {
                while (true)
                {
                    Vector3 v = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f));
                    if (v.sqrMagnitude <= 1f) return v;
                }
            }
        }
    }
}
