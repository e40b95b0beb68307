using System;
using UnityEngine;

/// <summary>
/// 本地推送: schedules the phone's local notifications for the boxes and the daily sign-in
/// through SkyNet (a call that does nothing off Android).
/// </summary>
public class LocalPushManager
{
    const int FREE_BOX_NOTIFY_ID = 1;
    const int SILVER_BOX_NOTIFY_ID = 2;
    const int SIGN_NOTIFY_ID = 3;

    /// <summary>
    /// 今日签到提醒的时刻 (20:00)
    /// </summary>
    const int TODAY_SIGN_HOUR = 20;
    /// <summary>
    /// 明日签到提醒的时刻 (9:00)
    /// </summary>
    const int TOMORROW_SIGN_HOUR = 9;

    /// <summary>
    /// Reminds when the free box being opened is ready; clears the reminder once it is.
    /// </summary>
    public static void CheckFreeBoxState()
    {
        SetBoxPush(FREE_BOX_NOTIFY_ID, GDM.getSaveAbleData<BoxSaveData>().m_uiFreeBoxOpenTime, "免费宝箱已经可以打开啦，快来领取吧！");
    }

    public static void CheckSilverBoxState()
    {
        SetBoxPush(SILVER_BOX_NOTIFY_ID, GDM.getSaveAbleData<BoxSaveData>().m_uiSilverBoxOpenTime, "白银宝箱已经可以打开啦，快来领取吧！");
    }

    /// <summary>
    /// Today's reward is unclaimed: remind at 20:00 today, or at once when that has passed.
    /// </summary>
    public static void SetTodaySignLocalPush()
    {
        DateTime now = ServerTime.Instance.CurrentDateTime;
        int delay = Math.Max(0, (int)(now.Date.AddHours(TODAY_SIGN_HOUR) - now).TotalSeconds);
        SkyNet.ClearNotificationById(SIGN_NOTIFY_ID);
        SkyNet.SetNotification(SIGN_NOTIFY_ID, delay, "签到", "今天的签到奖励还没有领取哦！", string.Empty);
    }

    /// <summary>
    /// Today's reward is claimed: remind at 9:00 tomorrow.
    /// </summary>
    public static void SetTomorrowSignLocalPush()
    {
        DateTime now = ServerTime.Instance.CurrentDateTime;
        int delay = (int)(now.Date.AddDays(1).AddHours(TOMORROW_SIGN_HOUR) - now).TotalSeconds;
        SkyNet.ClearNotificationById(SIGN_NOTIFY_ID);
        SkyNet.SetNotification(SIGN_NOTIFY_ID, delay, "签到", "新的签到奖励可以领取啦！", string.Empty);
    }

    static void SetBoxPush(int notifyId, long openTime, string message)
    {
        SkyNet.ClearNotificationById(notifyId);
        long delay = openTime - ServerTime.Instance.CurrentTimeStamp;
        if (delay > 0)
        {
            SkyNet.SetNotification(notifyId, (int)delay, "宝箱", message, string.Empty);
        }
    }
}
