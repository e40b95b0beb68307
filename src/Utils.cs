using System;
using System.Text;
using UnityEngine;

/// <summary>
/// Small shared helpers: time stamps (seconds since 1970 UTC, shown in local time, the same clock
/// as TimeUtils.GetNoralTime), countdown texts, colours and lookups.
/// </summary>
public class Utils
{
    private static readonly DateTime s_kEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

    /// <summary>
    /// Local date and time of a time stamp in seconds.
    /// </summary>
    public static DateTime GetDateTimeByTimeStamp(long lTimeStamp)
    {
        return s_kEpoch.AddSeconds(lTimeStamp).ToLocalTime();
    }

    /// <summary>
    /// Time stamp in seconds of a date; a date of unspecified kind is taken as local time.
    /// </summary>
    public static long GetTimeStampByDateTime(DateTime kDateTime)
    {
        return (long)(kDateTime.ToUniversalTime() - s_kEpoch).TotalSeconds;
    }

    /// <summary>
    /// Countdown text "HH:MM:SS" (or "MM:SS" without hours). With bShowDay a countdown of a day or
    /// more starts with the days, "1天02:03:04"; otherwise the hours run past 24.
    /// </summary>
    public static string SecondToTimeStr(int iSeconds, bool bShowHour = true, bool bShowDay = false)
    {
        if (iSeconds < 0)
        {
            iSeconds = 0;
        }
        int iDay = iSeconds / 86400;
        int iHour = iSeconds / 3600;
        int iMinute = iSeconds / 60 % 60;
        int iSecond = iSeconds % 60;
        StringBuilder sb = new StringBuilder();
        if (bShowDay && iDay > 0)
        {
            sb.Append(iDay).Append("天");
            iHour %= 24;
        }
        if (bShowHour)
        {
            sb.Append(iHour.ToString("00")).Append(":");
        }
        else
        {
            iMinute += iHour * 60;
        }
        sb.Append(iMinute.ToString("00")).Append(":").Append(iSecond.ToString("00"));
        return sb.ToString();
    }

    /// <summary>
    /// Remaining time in words, "2天3小时4分5秒", leaving out the leading units that are zero.
    /// iAccuracy 1 stops at minutes ("2天3小时4分"); under a minute it then shows "0分".
    /// </summary>
    public static string parseTimeSeconds(int iSeconds, int iAccuracy = 0)
    {
        if (iSeconds < 0)
        {
            iSeconds = 0;
        }
        int[] arrValues = new int[] { iSeconds / 86400, iSeconds / 3600 % 24, iSeconds / 60 % 60, iSeconds % 60 };
        string[] arrUnits = new string[] { "天", "小时", "分", "秒" };
        int iLast = iAccuracy == 1 ? 2 : 3;
        StringBuilder sb = new StringBuilder();
        for (int i = 0; i <= iLast; i++)
        {
            if (sb.Length > 0 || arrValues[i] > 0 || i == iLast)
            {
                sb.Append(arrValues[i]).Append(arrUnits[i]);
            }
        }
        return sb.ToString();
    }

    /// <summary>
    /// Colour of a hex text "#RRGGBB" or "#RRGGBBAA" ('#' optional); alpha is 1 when left out.
    /// </summary>
    public static Color colorHx16toRGB(string strHex)
    {
        strHex = strHex.TrimStart('#');
        float r = Convert.ToInt32(strHex.Substring(0, 2), 16) / 255f;
        float g = Convert.ToInt32(strHex.Substring(2, 2), 16) / 255f;
        float b = Convert.ToInt32(strHex.Substring(4, 2), 16) / 255f;
        float a = strHex.Length >= 8 ? Convert.ToInt32(strHex.Substring(6, 2), 16) / 255f : 1f;
        return new Color(r, g, b, a);
    }

    /// <summary>
    /// Index of the first element equal to value, or -1 (also for a null array).
    /// </summary>
    public static int ArrayIndexOf<T>(T[] arr, T value)
    {
        if (arr == null)
        {
            return -1;
        }
        return Array.IndexOf(arr, value);
    }

    /// <summary>
    /// The first active object of type T in the scene, or null.
    /// </summary>
    public static T FindObject<T>() where T : UnityEngine.Object
    {
        return UnityEngine.Object.FindObjectOfType<T>();
    }
}
