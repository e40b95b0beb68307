// Stand-in for the Bugly crash reporter's log levels (LogSeverity).
public enum LogSeverity
{
    LogError,
    LogInfo
}
