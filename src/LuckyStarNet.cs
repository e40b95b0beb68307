using UnityEngine;

/// <summary>
/// 幸运星活动: the lucky-star package is on sale between the activity's start and end (server
/// clock); once bought, its reward can be taken once a day. Nothing in the game loads a lucky-star
/// activity from the server, so the window stays empty and the activity closed.
/// </summary>
public class LuckyStarNet
{
    static long m_lActivityStartTime = 0;
    static long m_lActivityEndTime = 0;
    static bool m_bHasBought = false;
    static long m_lLastGetRewardTime = 0;

    //活动是否开启
    public static bool Activitying
    {
        get
        {
            if (SkyNet.IsOperatorVersion())
            {
                return false;
            }
            long curTime = ServerTime.Instance.CurrentTimeStamp;
            return m_lActivityStartTime <= curTime && curTime <= m_lActivityEndTime;
        }
    }

    public static bool HasGoughtLuckyStarReward
    {
        get { return m_bHasBought; }
    }

    /// <summary>
    /// Bought, and today's reward not taken yet.
    /// </summary>
    public static bool CanGetLuckyStarReward
    {
        get
        {
            return m_bHasBought && ServerTime.Instance.CurrentDateTime.Date > Utils.GetDateTimeByTimeStamp(m_lLastGetRewardTime).Date;
        }
    }
}
