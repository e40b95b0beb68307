/*
 * Persisted friend data kept through the SaveAble base: ids claimed today, reward progress, the
 * last friend list and which ids have had a local notification sent.
 */
using System.Collections.Generic;
using UnityEngine;

public class FriendLocalData : SaveAble {
    //最近一次领取时间，如果不是同一天，清空已领取列表
    public long m_uiGetPrizeTimeStamp;
    public List<string> m_strAlreadyGotPrize = new List<string>();   //已经领取过的好友

    // 保存的当前已经领完的奖励的index
    public int CurrentFriendRewardIndex = 0;

    // 本地保存的好友列表
    public List<FriendData> LocalFriendDataList = new List<FriendData>();

    public SerializableDictionary<string, bool> mIsSendLocalNotification = new SerializableDictionary<string, bool>();      

    public FriendLocalData() {

    }

    public bool IsSendLocalNotification(string id)
    {
        // An id never recorded reads as false, the same as one stored as false.
        bool value=false;
        if (mIsSendLocalNotification.TryGetValue(id,out value))
        {
            return value;
        }
        return false;
    }

    public void OnSendLocalNotification(string id)
    {
        // Marks the id as sent, adding it if new, and saves at once; ClearLocalNotificationStats
        // empties the map without saving.
        if (mIsSendLocalNotification.ContainsKey(id))
        {
            mIsSendLocalNotification[id] = true;
        }
        else
        {
            mIsSendLocalNotification.Add(id, true);
        }
        Save();
    }

    public void ClearLocalNotificationStats()
    {
        mIsSendLocalNotification.Clear();
    }

    // 上报好友数目
    public void ReportFriendData() {
        DsTrack.Click(DlogSceneName.FriendUI, DlogButtonName.Friend_Count, LocalFriendDataList.Count.ToString());
    }
}
