// Stand-in for the Unity engine: Time, advanced a fixed step by Engine.Frame().
namespace UnityEngine
{
    public static class Time
    {
        /// <summary>
        /// Each frame advances by this fixed step in this stub, unlike Unity, which measures the
        /// real time between frames.
        /// </summary>
        internal const float Step = 1f / 30f;

        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float realtimeSinceStartup { get; internal set; }
        internal static int frameCount { get; set; }
        public static float timeScale = 1f;

        internal static void Advance()
        {
            frameCount++;
            unscaledDeltaTime = Step;
            realtimeSinceStartup += Step;
            deltaTime = Step * timeScale;
            time += deltaTime;
        }
    }
}
