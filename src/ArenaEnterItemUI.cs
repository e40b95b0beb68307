/*
 * Fills one arena room entry from a RoomList record and, during a live activity window, adds an
 * activity block with a countdown; SetValue calls Init before touching any widget, and alpha fades
 * the whole entry.
 */
using UnityEngine;

public class ArenaEnterItemUI : ArenaEnterItemUIDetail
{
    public string roomID;
    public void SetValue(RoomInfo.RoomList room)
    {
        this.Init();
        roomID = room.roomId;
        UILabel_NameLabel.text = room.roomName;
        UILabel_CostDragonCoin.text = room.cost;
        UILabel_RewardDragonCoin.text = room.reward;
        WebTextureSet.SetImage(UITexture_RoomTexture.gameObject).Init(room.imgUrl, string.Empty);

        // 活动判断
        var startTime = TimeUtils.GetNoralTime(room.startTime);
        var endTime = TimeUtils.GetNoralTime(room.endTime);
        // The block is hidden first so a reused entry drops a previous room's activity, and it is
        // shown only when server time is synced and falls inside the inclusive start–end window.
        NGUITools.SetActive(UIWidget_Activity.gameObject, false);
        if (ServerTime.Instance.Syned && ServerTime.Instance.CurrentDateTime >= startTime && ServerTime.Instance.CurrentDateTime <= endTime)
        {
            NGUITools.SetActive(UIWidget_Activity.gameObject, true);
            UILabel_ActivityName.text = room.title;
            UILabel_ActivityReward.text = string.Format("获胜额外赠送{0}龙鳞币", room.exterReward);
            var timeSpan = endTime - ServerTime.Instance.CurrentDateTime;
            // With 1 day 3 hours left, Days is 1 and the countdown shows days, hours and minutes;
            // with 5 hours left, Days is 0 and it shows hours, minutes and seconds.
            if (timeSpan.Days > 0)
            {
                string endTimeStr = TimeUtils.GetStringDHM(timeSpan, "{0}天{1}小时{2}分");
                UILabel_ActivityTime.text = string.Format("倒计时：{0}", endTimeStr);
            }
            else
            {
                string endTimeStr = TimeUtils.GetStringHMS(timeSpan, "{0}小时{1}分{2}秒");
                UILabel_ActivityTime.text = string.Format("倒计时：{0}", endTimeStr);
            }
        }
    }

    public float alpha
    {
        set
        {
            UIWidget_ArenaEnterItemUI.alpha = value;
        }
    }
}
