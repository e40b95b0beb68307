using System;

/// <summary>
/// Date helpers for the time stamps that the server and the saves hold as text or numbers.
/// </summary>
public class TimeUtils
{
    /// <summary>
    /// Local date and time of a time stamp in seconds given as text, e.g. "1500000000"; the same
    /// clock as Utils.GetDateTimeByTimeStamp. "0" gives the start of 1970.
    /// </summary>
    public static DateTime GetNoralTime(string strTimeStamp)
    {
        return Utils.GetDateTimeByTimeStamp(long.Parse(strTimeStamp));
    }

    /// <summary>
    /// Formats days, hours and minutes of a span as {0}, {1}, {2} of the format.
    /// </summary>
    public static string GetStringDHM(TimeSpan kSpan, string strFormat)
    {
        return string.Format(strFormat, kSpan.Days, kSpan.Hours, kSpan.Minutes);
    }

    /// <summary>
    /// Formats the whole hours, minutes and seconds of a span as {0}, {1}, {2} of the format.
    /// </summary>
    public static string GetStringHMS(TimeSpan kSpan, string strFormat)
    {
        return string.Format(strFormat, (int)kSpan.TotalHours, kSpan.Minutes, kSpan.Seconds);
    }
}
