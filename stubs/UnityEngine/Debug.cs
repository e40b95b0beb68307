// Stand-in for the Unity engine: Debug and its logger, writing to Console.Error; the exceptions that
// the engine catches in script callbacks go to Console.Out.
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
        /// <summary>What the engine catches in a script's callback, written whatever the log switch, as
        /// a player's log file shows it: type, message and the first frame.</summary>
        internal static void LogException(Exception exception)
        {
            string frame = (exception.StackTrace ?? string.Empty).Split('\n')[0].Trim();
            Console.WriteLine("exception: " + exception.GetType().Name + ": " + exception.Message + " " + frame);
        }

        /// <summary>Pauses the editor; nothing to pause here.</summary>
        public static void Break() { }
    }
}
