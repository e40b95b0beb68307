/*
 * Sends friend requests to the server and turns the responses into local state and UI feedback.
 * Each public method first checks for a player id; the list fetch only logs without one, while the
 * others show a network-error dialog, and nothing is posted. Requests go through
 * DatacontrollerMgr.PostMessage with a Hashtable of parameters and a response handler that reads
 * error_code, where 0 means success. RequestFriendList hands parsed friends and invites to
 * FriendDataManager, and nonzero codes in the invite, delete, accept and clear calls are shown by
 * ErrorCodeTip.
 */
using UnityEngine;
using System.Collections;

using System;

public class FriendSysNetwork
{
#region URL

/// <summary>
/// Created eagerly as a static readonly field; the constants below are endpoint paths passed to
/// PostMessage.
/// </summary>
public static readonly FriendSysNetwork Instance=  new FriendSysNetwork();
const string GET_FREINDS = "friend/getFriends";
const string FRIEND_OPERATION = "friend/makeFriend";
public const string SEARCH_FRIEND = "friend/searchUser";
const string FREIDN_RANK = "friend/getFriendsRank";
const string UPLOAD_FRIEND_REWARD = "friend/setFriendAward";

#endregion

    /// <summary>
    /// Shortcut to the FriendDataManager singleton that responses write into.
    /// </summary>
    FriendDataManager mDataManager
    {
        get
        {
            return FriendDataManager.Instance;
        }
    }
    Action mOnFriendDataBack;

    public void RequestFriendList( Action<bool> callBack=null)
    {

        // Without a player id nothing is posted and callBack is never called, so the caller
        // receives no result at all.
        string _pid = SkyNetSDKController.PlayerId;
        if (string.IsNullOrEmpty(_pid))
        {
            Debug.LogError("you got no playerId , cannot request friend list..");
            return;
        }

        Hashtable ht = new Hashtable();

        DatacontrollerMgr.ShareInstance.PostMessage(GET_FREINDS, (ht2) =>
        {
            // A null response or a nonzero error_code falls through to callBack(false).
            int errorCode = 10000;
            if (ht2 != null)
            {
                errorCode = int.Parse(ht2["error_code"].ToString());
                if (errorCode == 0)
                {
                    JSONReader jsonReader = new JSONReader();
                    Hashtable dataht = (Hashtable)ht2["data"];

                    // data.friends and data.invites become FriendData and FriendInviteData lists;
                    // a list that comes back null leaves the matching local list untouched.
                    ArrayList friendArr = jsonReader.GetArrayFromRawArrayWithType((ArrayList)dataht["friends"], typeof(FriendData));
                    ArrayList invitesArr = jsonReader.GetArrayFromRawArrayWithType((ArrayList)dataht["invites"], typeof(FriendInviteData));


                    if (friendArr != null)
                    {
                        mDataManager.UpdateFriendList(friendArr);
                    }
                    if (invitesArr != null)
                    {
                        // The callback runs only after both lists are applied, so a listener sees
                        // both up to date.
                        mDataManager.UpdateInvitedList(invitesArr);
                    }
                    if (callBack != null)
                    {
                        callBack(true);
                    }
                    return;
                }
            }

            if (callBack != null)
            {
                callBack(false);
            }
        }, ht, true);
    }

    public void Invite(string strangerId, Action callBack)
    {
        string _pid = SkyNetSDKController.PlayerId;
        if (string.IsNullOrEmpty(_pid))
        {
            // The dialog only informs; nothing is sent and callBack is not invoked.
            string info = "网络异常，请重进游戏再试";
            DialogPage.Show(DialogState.Yes, info, "提示", null, "确定", "取消");
            return;
        }   

        // targetId and type form the makeFriend request; Invite, DeleteFriend and AcceptInvited
        // differ only in the type value and PostMessage's last argument.
        Hashtable ht = new Hashtable();
        ht.Add("targetId", strangerId);
        ht.Add("type", (int)FRIEND_OPERATION_TYPE.Invite);

        DatacontrollerMgr.ShareInstance.PostMessage(FRIEND_OPERATION, (ht2) =>
        {
            if (ht2 != null)
            {
                // error_code must parse as an integer; a nonzero code shows a dialog through
                // ErrorCodeTip and skips callBack.
                int errorCode = int.Parse(ht2["error_code"].ToString());
                if (errorCode != 0)
                {
                    ErrorCodeTip(errorCode);
                    return;
                }
            }
            if (callBack != null)
            {
                callBack();
            }
        }, ht, false);
    }

    public void DeleteFriend(string friendId,Action callBack)
    {

        string _pid = SkyNetSDKController.PlayerId;
        if (string.IsNullOrEmpty(_pid))
        {
            string info = "网络异常，请重进游戏再试";
            DialogPage.Show(DialogState.Yes, info, "提示", null, "确定", "取消");
            return;
        }   
        Hashtable ht = new Hashtable();
        ht.Add("targetId", friendId);
        // Deletion uses the same endpoint as invites, told apart by the Delete type.
        ht.Add("type", (int)FRIEND_OPERATION_TYPE.Delete);

        DatacontrollerMgr.ShareInstance.PostMessage(FRIEND_OPERATION, (ht2) =>
        {
            if (ht2 != null)
            {
                int errorCode = int.Parse(ht2["error_code"].ToString());
                if (errorCode != 0)
                {
                    ErrorCodeTip(errorCode);
                    return;
                }
            }
            if (callBack != null)
            {
                callBack();
            }
        }, ht, true);
    }

    public void AcceptInvited(string friendId, Action callBack)
    {

        string _pid = SkyNetSDKController.PlayerId;
        if (string.IsNullOrEmpty(_pid))
        {
            string info = "网络异常，请重进游戏再试";
            DialogPage.Show(DialogState.Yes, info, "提示", null, "确定", "取消");
            return;
        }   
        Hashtable ht = new Hashtable();
        ht.Add("targetId", friendId);
        // Accepting reports back only through callBack; this method does not touch
        // FriendDataManager's lists.
        ht.Add("type", (int)FRIEND_OPERATION_TYPE.Agree);

        DatacontrollerMgr.ShareInstance.PostMessage(FRIEND_OPERATION, (ht2) =>
        {
            if (ht2 != null)
            {
                int errorCode = int.Parse(ht2["error_code"].ToString());
                if (errorCode != 0)
                {
                    ErrorCodeTip(errorCode);
                    return;
                }
            }
            if (callBack != null)
            {
                callBack();
            }
        }, ht, true);
    }

    public void ClearInvited( Action callBack)
    {
        string _pid = SkyNetSDKController.PlayerId;
        if (string.IsNullOrEmpty(_pid))
        {
            string info = "网络异常，请重进游戏再试";
            DialogPage.Show(DialogState.Yes, info, "提示", null, "确定", "取消");
            return;
        }   

        Hashtable ht = new Hashtable();
        ht.Add("type", (int)FRIEND_OPERATION_TYPE.Clear);
        ht.Add("targetId", 1);

        DatacontrollerMgr.ShareInstance.PostMessage(FRIEND_OPERATION, (ht2) =>
        {
            if (ht2 != null)
            {
                int errorCode = int.Parse(ht2["error_code"].ToString());
                if (errorCode != 0)
                {
                    ErrorCodeTip(errorCode);
                    return;
                }
                // Only a successful response empties the local invite list, which also fires
                // m_kOnUpdateInviteAct, before callBack runs.
                mDataManager.UpdateInvitedList(null);

                if (callBack != null)
                {
                    callBack();
                }
            }
        }, ht, false);
    }

    public void Search(string friendId, Action<FriendData, int> callBack)
    {
        string _pid = SkyNetSDKController.PlayerId;
        if (string.IsNullOrEmpty(_pid))
        {
            string info = "网络异常，请重进游戏再试";
            DialogPage.Show(DialogState.Yes, info, "提示", null, "确定", "取消");
            return;
        }   

        Hashtable ht = new Hashtable();
        ht.Add("targetId", friendId);
        ht.Add("type", (int)FRIEND_OPERATION_TYPE.Clear);

        DatacontrollerMgr.ShareInstance.PostMessage(SEARCH_FRIEND, (ht2) =>
        {
            // Callback results are the first match wrapped as FriendNearData with code 0, or null
            // with 10000 when the result list is empty or the response is null, or null with the
            // server's code on failure.
            if (ht2 != null)
            {
                int errorCode = int.Parse(ht2["error_code"].ToString());
                JSONReader jsonReader = new JSONReader();
                if (errorCode == 0)
                {
                    // Only strangers[0] is used, even if several users match.
                    ArrayList strangers = jsonReader.GetArrayFromRawArrayWithType((ArrayList)ht2["data"], typeof(ServerUserData));
                    if (strangers != null && strangers.Count > 0)
                    {
                        ServerUserData userdata = strangers[0] as ServerUserData;
                        if (callBack != null)
                        {
                            callBack(new FriendNearData(userdata), errorCode);
                        }
                    }
                    else
                    {
                        if (callBack != null)
                        {
                            callBack(null, 10000);
                        }
                    }
                }
                else
                {
                    if (callBack != null)
                    {
                        callBack(null, errorCode);
                    }
                }
            }
            else
            {
                if (callBack != null)
                {
                    callBack(null, 10000);
                }
            }
        }, ht, false);
    }

    void ErrorCodeTip(int errorCode)
    {
        // Code 0 shows nothing; known FRIEND_RETURN_ERROR_TYPE values get a fixed message, and any
        // other code is shown as a number.
        if (errorCode != 0)
        {
            switch (errorCode)
            {
                case (int)FRIEND_RETURN_ERROR_TYPE.FriendIDNotExist:
                    {
                        DialogPage.Show(DialogState.Yes, "好友ID不存在", "提示", null, "确定", "取消");
                        break;
                    }
                case (int)FRIEND_RETURN_ERROR_TYPE.FriendsOverNum:
                    {
                        DialogPage.Show(DialogState.Yes, "好友数量已达上限", "提示", null, "确定", "取消");
                        break;
                    }
                case (int)FRIEND_RETURN_ERROR_TYPE.AlreadyInvited:
                    {
                        DialogPage.Show(DialogState.Yes, "已经添加过该好友", "提示", null, "确定", "取消");
                        break;
                    }
                case (int)FRIEND_RETURN_ERROR_TYPE.AlreadyFriends:
                    {
                        DialogPage.Show(DialogState.Yes, "已经是您的好友了，无法重复添加", "提示", null, "确定", "取消");
                        break;
                    }
                case (int)FRIEND_RETURN_ERROR_TYPE.UploadLackParams:
                    {
                        DialogPage.Show(DialogState.Yes, "上传缺少参数", "提示", null, "确定", "取消");
                        break;
                    }
                case (int)FRIEND_RETURN_ERROR_TYPE.TargetFriendsOverNum:
                    {
                        DialogPage.Show(DialogState.Yes, "目标用户好友数量已满", "提示", null, "确定", "取消");
                        break;
                    }
                case (int)FRIEND_RETURN_ERROR_TYPE.NotInInviteList:
                    {
                        DialogPage.Show(DialogState.Yes, "不在邀请列表中", "提示", null, "确定", "取消");
                        break;
                    }
                case (int)FRIEND_RETURN_ERROR_TYPE.AlreadyGotTodayAward:
                    {
                        DialogPage.Show(DialogState.Yes, "当日已获取过该好友讲咯", "提示", null, "确定", "取消");
                        break;
                    }
                case (int)FRIEND_RETURN_ERROR_TYPE.CanNotAddOwn:
                    {
                        DialogPage.Show(DialogState.Yes, "不能添加自己为好友", "提示", null, "确定", "取消");
                        break;
                    }
                case (int)FRIEND_RETURN_ERROR_TYPE.NotAlreadyFriends:
                    {
                        DialogPage.Show(DialogState.Yes, "该用户不是你的好友", "提示", null, "确定", "取消");
                        break;
                    }
                default:
                    {
                        DialogPage.Show(DialogState.Yes, "错误码：" + errorCode, "提示", null, "确定", "取消");
                        break;
                    }
            }
        }
    }
}
