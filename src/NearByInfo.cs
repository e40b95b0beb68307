using System.Collections;
using UnityEngine;

/// <summary>
/// Nearby players: the phone SDK reports their ids and places (SkyNet.GetNearByInfo, answered
/// through SkyNetSDKController.OnNearByGetNearByInfo), then the server gives each one's game data
/// (friend/searchUser). UPDATE_NEARBY_INFO tells the pages.
/// </summary>
public class NearByInfo : SingleTon<NearByInfo>
{
    public NearByData nearByData;
    public ServerSearchUserInfo serverSearchUserInfo = new ServerSearchUserInfo();

    public void Init()
    {
        SkyNetSDKController.NearByGetNearByInfoSuccessEvent -= OnGetNearByInfo;
        SkyNetSDKController.NearByGetNearByInfoSuccessEvent += OnGetNearByInfo;
    }

    void OnGetNearByInfo(string jsonData)
    {
        Hashtable ht = MiniJSON2.jsonDecode(jsonData) as Hashtable;
        if (ht == null)
        {
            return;
        }
        nearByData = new JSONReader().GetObjectFromHashtableWithType(ht, typeof(NearByData)) as NearByData;
        if (nearByData.mNearByDataInfo == null || nearByData.mNearByDataInfo.mNearByUserInfo == null)
        {
            return;
        }
        NearByUserData[] users = nearByData.mNearByDataInfo.mNearByUserInfo;
        string[] ids = new string[users.Length];
        for (int i = 0; i < users.Length; i++)
        {
            ids[i] = users[i].playerId.ToString();
        }
        Hashtable request = new Hashtable();
        request.Add("targetId", string.Join(",", ids));
        DatacontrollerMgr.ShareInstance.PostMessage(FriendSysNetwork.SEARCH_FRIEND, OnSearchUsers, request, false);
    }

    void OnSearchUsers(Hashtable ht)
    {
        if (ht == null || ht["error_code"].ToString() != "0")
        {
            return;
        }
        ArrayList users = new JSONReader().GetArrayFromRawArrayWithType(ht["data"] as ArrayList, typeof(ServerUserData));
        if (users == null)
        {
            return;
        }
        serverSearchUserInfo.mServerUserData = (ServerUserData[])users.ToArray(typeof(ServerUserData));
        EventDispatcher.GameWorld.DispatchEvent("UPDATE_NEARBY_INFO");
    }

    public class NearByData
    {
        public NearByDataInfo mNearByDataInfo;
    }

    public class NearByDataInfo
    {
        public NearByUserData[] mNearByUserInfo;
    }

    public class ServerSearchUserInfo
    {
        public ServerUserData[] mServerUserData;
    }
}
