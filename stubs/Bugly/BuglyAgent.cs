// Stand-in for the Bugly crash reporter's agent (BuglyAgent): there is no report server, so it
// writes what it would report to the log (standard error, as Debug.Log does here).
using System;

public static class BuglyAgent
{
    static bool m_bDebugMode;
    static bool m_bExceptionHandlerOn;

    public static void ConfigDebugMode(bool enable)
    {
        m_bDebugMode = enable;
    }

    public static void InitWithAppId(string appId)
    {
        PrintLog(LogSeverity.LogInfo, "Bugly started, app id " + appId + (m_bDebugMode ? " (debug mode)" : ""));
    }

    /// <summary>
    /// Uncaught exceptions are reported (written to the log) from now on.
    /// </summary>
    public static void EnableExceptionHandler()
    {
        if (m_bExceptionHandlerOn)
        {
            return;
        }
        m_bExceptionHandlerOn = true;
        AppDomain.CurrentDomain.UnhandledException += (sender, e) => PrintLog(LogSeverity.LogError, "Unhandled exception: " + e.ExceptionObject);
    }

    public static void PrintLog(LogSeverity level, string message)
    {
        Console.Error.WriteLine("[Bugly " + level + "] " + message);
    }
}
