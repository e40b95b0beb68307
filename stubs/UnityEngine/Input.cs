// Stand-in for the Unity engine: Input, Touch and their enums. No device: no key is pressed; the
// touches are those the host queued for the coming frames, one a frame, as a phone delivers them.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase
    {
        Began = 0,
        Moved = 1,
        Stationary = 2,
        Ended = 3,
        Canceled = 4
    }

    public struct Touch
    {
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    public enum KeyCode
    {
        None = 0,
        Backspace = 8,
        Delete = 127,
        Tab = 9,
        Return = 13,
        Escape = 27,
        Space = 32,
        A = 97, B = 98, C = 99, D = 100, E = 101, F = 102, G = 103, H = 104, I = 105, J = 106, K = 107, L = 108, M = 109,
        N = 110, O = 111, P = 112, Q = 113, R = 114, S = 115, T = 116, U = 117, V = 118, W = 119, X = 120, Y = 121, Z = 122,
        UpArrow = 273,
        DownArrow = 274,
        RightArrow = 275,
        LeftArrow = 276,
        Mouse0 = 323,
        Mouse1 = 324
    }

    public static class Input
    {
        static readonly Queue<Touch> s_kQueued = new Queue<Touch>();
        static Touch[] s_kTouches = new Touch[0];

        public static bool GetKey(KeyCode key) { return false; }

        public static bool GetKeyDown(KeyCode key) { return false; }

        /// <summary>The touch's position while a finger is down, as the engine simulates the mouse.</summary>
        public static Vector3 mousePosition { get; private set; }

        public static int touchCount { get { return s_kTouches.Length; } }

        public static Touch[] touches { get { return (Touch[])s_kTouches.Clone(); } }

        /// <summary>The one finger's touch in the next frame after those already queued.</summary>
        public static void QueueTouch(Touch touch)
        {
            s_kQueued.Enqueue(touch);
        }

        /// <summary>The frame's touches: the next queued one, or none.</summary>
        internal static void NextFrame()
        {
            s_kTouches = s_kQueued.Count > 0 ? new[] { s_kQueued.Dequeue() } : new Touch[0];
            if (s_kTouches.Length > 0) mousePosition = s_kTouches[0].position;
        }
    }
}
