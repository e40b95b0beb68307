/*
 * Holds client-side friend state: friends, nearby strangers and pending invites, plus edit mode
 * and the chosen friend id. FriendSysNetwork feeds server responses into UpdateFriendList and
 * UpdateInvitedList. UpdateFriendList marks each friend's reward status against the ids already
 * claimed today, kept in FriendLocalData, saves the list there and passes it to the rank data. The
 * reward progress properties compare the saved index with the configured reward list.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class FriendDataManager
{

    private static FriendDataManager _Instance = null;

    public static FriendDataManager Instance
    {
        get
        {
            // Created lazily on first access and kept afterwards.
            if (_Instance == null)
            {
                _Instance = new FriendDataManager();
            }
            return _Instance;
        }
    }

    bool bIsEditMode;

    public bool IsEditMode
    {
        get
        {
            return bIsEditMode;
        }
        set
        {
            bIsEditMode = value;
        }
    }
    FriendData mMyInfo = null;
    public FriendData MyInfo
    {
        get
        {
            return mMyInfo;
        }
        set
        {
            mMyInfo = value;
        }
    }


    List<FriendData> mFriendDataList = new List<FriendData>();
    List<FriendNearData> mStrangerDataList = new List<FriendNearData>();
    List<FriendInviteData> mInvitedDataList = new List<FriendInviteData>();

    public int nInvitedCount
    {
        get
        {
            return mInvitedDataList.Count;
        }
    }

    public List<FriendData> FriendDataList
    {
        get
        {
            return mFriendDataList;
        }
    }

    public List<FriendNearData> StrangerDataList
    {
        get
        {
            return mStrangerDataList;
        }
    }

    public void SetStrangerDataList(ServerUserData[] data)
    {
        // A null array logs an error and leaves the previous strangers in place; null entries
        // inside the array are skipped.
        if (data != null)
        {
            if (mStrangerDataList == null)
            {
                mStrangerDataList = new List<FriendNearData>();
            }
            else
            {
                mStrangerDataList.Clear();
            }
            for (int i = 0; i < data.Length; i++)
            {
                if (data[i] != null)
                {
                    FriendNearData newdata = new FriendNearData(data[i]);
                    mStrangerDataList.Add(newdata);
                }
            }
        }
        else
        {
            UnityEngine.Debug.LogError("Server User Data is null...");
        }
    }

    public List<FriendInviteData> InvitedDataList
    {
        get
        {
            return mInvitedDataList;
        }
    }

    public int nFriendCount
    {
        get
        {
            return mFriendDataList.Count;
        }
    }

    public Action m_kOnUpdateInviteAct;
    public void UpdateFriendList(ArrayList arr)
    {
        DateTime nowTime = ServerTime.Instance.CurrentDateTime;
        string nowDay = nowTime.ToShortDateString();
        DateTime lastTime = Utils.GetDateTimeByTimeStamp(GDM.getSaveAbleData<FriendLocalData>().m_uiGetPrizeTimeStamp);
        string lastDay = lastTime.ToShortDateString();

        List<string> hadGotList = new List<string>();

        // Days are compared as short date strings of server time and the last-claim timestamp. On
        // a new day the saved claimed list is cleared and saved and hadGotList stays empty, so
        // every friend older than a day becomes CanGetReward; on the same day the saved list is
        // used.
        if (!nowDay.Equals(lastDay))
        {
            GDM.getSaveAbleData<FriendLocalData>().m_strAlreadyGotPrize.Clear();
            GDM.Save(SAVE_DATA_TYPE.FriendLocalData);
        }
        else
        {
            hadGotList = GDM.getSaveAbleData<FriendLocalData>().m_strAlreadyGotPrize;
        }

        mFriendDataList.Clear();
        for (int i = 0; i < arr.Count; i++)
        {
            FriendData info = arr[i] as FriendData;
            // Friends added less than 86400 seconds (one day) ago count as WithoutPlayGame and keep
            // their old reward count; only older friends get one computed.
            if (ServerTime.Instance.CurrentTimeStamp - info.addTime < 86400)
            {
                info.status = (int)FriendStatus.WithoutPlayGame;
            }
            else
            {
                if (hadGotList.Contains(info.userId))
                {
                    info.status = (int)FriendStatus.AlreadyGettedReward;
                    info.rewardCount = GetRewardCountByPreDistance(info.preDistance);
                }
                else
                {
                    info.status = (int)FriendStatus.CanGetReward;
                    info.rewardCount = GetRewardCountByPreDistance(info.preDistance);
                }
            }

            mFriendDataList.Add(arr[i] as FriendData);
        }
        // The saved LocalFriendDataList is set to this same list object, not a copy, so later
        // changes to mFriendDataList also appear there.
        GDM.getSaveAbleData<FriendLocalData>().LocalFriendDataList = mFriendDataList;
        GDM.Save(SAVE_DATA_TYPE.FriendLocalData);
        GDM.getSaveAbleData<FriendLocalData>().ReportFriendData();
        RankDataMgr.s_Instance.UpdateFriendRankData(mFriendDataList);
    }

    //好友列表更新，更新每个好友可以领取的碎片数
    public static int GetRewardCountByPreDistance(int preDistance)
    {
        // Upper bounds are exclusive: 12000 passes the 2500 and 5000 checks and returns 300,
        // exactly 5000 also returns 300, and 100000 or more returns 3000. Negative values return
        // 0.
        if (preDistance < 2500)
            return 0;
        if (preDistance < 5000)
            return 200;
        if (preDistance < 15000)
            return 300;
        if (preDistance < 50000)
            return 800;
        if (preDistance < 100000)
            return 1500;
        else
            return 3000;
    }

    public void UpdateInvitedList(ArrayList arr)
    {
        // Clearing first means a null arr leaves no invites; m_kOnUpdateInviteAct then runs after
        // every update, including the empty one ClearInvited triggers.
        mInvitedDataList.Clear();
        if (arr != null)
        {
            for (int i = 0; i < arr.Count; i++)
            {
                mInvitedDataList.Add(arr[i] as FriendInviteData);
            }
        }
        if (m_kOnUpdateInviteAct != null)
            m_kOnUpdateInviteAct.Invoke();
    }

    public int CurrentRewardIndex
    {
        get
        {
            // Clamps the saved index to the last config entry: with three configs and a saved
            // index of 5 it returns 2. With an empty config list it returns -1.
            if (GDM.getSaveAbleData<FriendLocalData>().CurrentFriendRewardIndex >= ConfigData.Instance.FriendNumRewardConfigList.Count)
                return ConfigData.Instance.FriendNumRewardConfigList.Count - 1;
            else
                return GDM.getSaveAbleData<FriendLocalData>().CurrentFriendRewardIndex;
        }
    }

    public bool IsRewardFinish
    {
        get
        {
            // True once the saved index has passed every configured reward, the case
            // CurrentRewardIndex clamps.
            return GDM.getSaveAbleData<FriendLocalData>().CurrentFriendRewardIndex >= ConfigData.Instance.FriendNumRewardConfigList.Count;
        }
    }

    public string CurrentChooseFriendId
    {
        get;
        set;
    }
}
