// Stand-in for the Unity engine: Debug and its logger, writing to Console.Error.
using System;

namespace UnityEngine
{
    public interface ILogger
    {
        bool logEnabled { get; set; }
    }

    class Logger : ILogger
    {
        public bool logEnabled { get; set; }

        public Logger() { logEnabled = true; }
    }

    public static class Debug
    {
        static readonly ILogger s_kLogger = new Logger();

        public static ILogger logger { get { return s_kLogger; } }

        static void Write(string kind, object message)
        {
            if (s_kLogger.logEnabled)
                Console.Error.WriteLine(kind + message);
        }

        public static void Log(object message) { Write("", message); }
        public static void Log(object message, Object context) { Write("", message); }
        public static void LogWarning(object message) { Write("Warning: ", message); }
        public static void LogWarning(object message, Object context) { Write("Warning: ", message); }
        public static void LogError(object message) { Write("Error: ", message); }
        public static void LogError(object message, Object context) { Write("Error: ", message); }
        internal static void LogException(Exception exception) { Write("Exception: ", exception); }

        /// <summary>Pauses the editor; nothing to pause here.</summary>
        public static void Break() { }
    }
}
