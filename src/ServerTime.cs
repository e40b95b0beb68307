using System;
using UnityEngine;

/// <summary>
/// The server's clock: set from the server_time of its answers (seconds since 1970) and advanced
/// by the game's own clock between answers. Before the first answer it is the device's clock.
/// </summary>
public class ServerTime : SingleTon<ServerTime>
{
    static readonly DateTime s_kEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

    long m_lServerTimeStamp;
    float m_fSyncRealTime;
    bool m_bSyned = false;

    public bool Syned
    {
        get { return m_bSyned; }
    }

    /// <summary>
    /// 当前服务器时间戳(秒)
    /// </summary>
    public long CurrentTimeStamp
    {
        get
        {
            if (!m_bSyned)
            {
                return (long)(DateTime.UtcNow - s_kEpoch).TotalSeconds;
            }
            return m_lServerTimeStamp + (long)(Time.realtimeSinceStartup - m_fSyncRealTime);
        }
    }

    public DateTime CurrentDateTime
    {
        get { return s_kEpoch.AddSeconds(CurrentTimeStamp).ToLocalTime(); }
    }

    /// <summary>
    /// Takes the server_time of an answer; a text that is not a number is ignored.
    /// </summary>
    public void checkServerTime(string serverTime)
    {
        double stamp;
        if (!double.TryParse(serverTime, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out stamp))
        {
            return;
        }
        m_lServerTimeStamp = (long)stamp;
        m_fSyncRealTime = Time.realtimeSinceStartup;
        m_bSyned = true;
    }
}
