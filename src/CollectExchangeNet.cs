/*
 * Talks to the collect-exchange server endpoints and keeps the event state in statics: the reward
 * list, activity id, start and end times, description text, the player's collected amount, today's
 * and current remaining redemptions, and the welfare status. LoadCollectExchangeConfig fills the
 * activity and reward list, SubmitExchange reports a change to the collected amount,
 * CheckRemainNum refreshes the remaining counts and SubmitTel redeems a reward for a phone number.
 * Each posts a Hashtable through DatacontrollerMgr and handles the reply in a DelegatePesponse
 * that syncs server time when the reply carries it and applies player data only when the returned
 * uid matches the current player. Activitying depends on the loaded list and times, so it stays
 * false until a config load succeeds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One redeemable reward as read from the server's rewardList, with the two counts stored in VarInt
/// fields behind int properties.
/// </summary>
public class CollectExchangeRewardStruct : IBaseDataObject
{
    VarInt _rewardCount = new VarInt();
    VarInt _exchange = new VarInt();

    public int rewardId { get; set; }

    public int reward { get; set; }

    public int rewardCount
    {
        get
        {
            return _rewardCount.Value;
        }
        set
        {
            _rewardCount.Value = value;
        }
    }

    public int exchange
    {
        get
        {
            return _exchange.Value;
        }
        set
        {
            _exchange.Value = value;
        }
    }

    public UInt32 rewardType { get; set; }

    public string rewardName { get; set; }

}

public class CollectExchangeNet
{
    /// <summary>
    /// Endpoint paths handed to DatacontrollerMgr.PostMessage.
    /// </summary>
    public static string CollectExchangeAct_Url = "exchange/readCollectExchangeAct";
    public static string CollectExchangeSubmit_Url = "exchange/submit";
    public static string CollectExchangeRemainNum_Url = "exchange/getRemainNum";
    public static string CollectExchangeSubmitTel_Url = "exchange/submitTel";

    /// <summary>
    /// Null until the first successful config load, then cleared and refilled on each later one.
    /// </summary>
    public static List<CollectExchangeRewardStruct> m_arrLeagueRewardList;
    /// <summary>
    /// Compared with ServerTime.Instance.CurrentTimeStamp in Activitying.
    /// </summary>
    private static long m_dActivityStartTime;
    private static long m_dActivityEndTime;
    public static int m_dActivityId;
    public static string m_strActivityContent;
    /// <summary>
    /// Updated from server replies; the exchange popup subscribes to the two remaining counts.
    /// </summary>
    public static VarInt m_dOwnCollectNum = new VarInt(0);
    public static VarInt m_dRemainExchangeTimeToday = new VarInt(0);
    public static VarInt m_dRemainExchangeTimeNow = new VarInt(0);

    //0 无领取福利状态 1 已领取福利
    public static int m_dStatus = -1;
    static Cfg_ItemConfig _CollectExchangeItemConfig;
    /// <summary>
    /// Handler for the config request, built on the first load and reused by every later one.
    /// </summary>
    private static DelegatePesponse pm;
    public static Cfg_ItemConfig CollectExchangeItemConfig
    {
        get
        {
            // Cached after the first non-null lookup; a null result is looked up again on the next
            // access.
            if (_CollectExchangeItemConfig == null)
            {
                _CollectExchangeItemConfig = ItemUtil.GetItemByType(PLAYER_ITEM_TYPE.CollectExchange);
            }
            return _CollectExchangeItemConfig;
        }
    }

    public static bool CanGenerateWelfareExchange
    {
        get
        {
            // m_dStatus starts at -1 until a reply carries a status, and only 0 lets
            // CollectExchangeGenerator roll a short first distance for a welfare item.
            return m_dStatus == 0;
        }
    }

    public static void LoadCollectExchangeConfig()
    {
        if (pm == null)
        {
            pm = ((Hashtable ht) =>
                         {
                             // A null table means no reply; the handler logs and leaves all state
                             // unchanged.
                             if (ht == null)
                             {
                                 Debug.LogError("got not response from server for collect exchange config.");
                                 return;
                             }
                             else if (int.Parse(ht["error_code"].ToString()) == 0)
                             {
                                 if (ht.ContainsKey("server_time"))
                                 {
                                     // The reply's server time is handed to ServerTime before any
                                     // data is read.
                                     ServerTime.Instance.checkServerTime((string)(ht["server_time"].ToString()));
                                 }

                                 // data and list are each cast and null-checked; a reply without
                                 // userInfo leaves the collected amount and status as they were.
                                 if (ht["data"] != null)
                                 {
                                     Hashtable hDataHt = (Hashtable)ht["data"];
                                     if (hDataHt != null)
                                     {
                                         //解析活动内容和奖励内容
                                         Hashtable hListHt = (Hashtable)hDataHt["list"];
                                         if (hListHt != null)
                                         {
                                             //ActivityContent
                                             if (hListHt.ContainsKey("content"))
                                             {
                                                 m_strActivityContent = hListHt["content"].ToString();
                                             }
                                             // id, startTime and endTime are read directly, so the
                                             // reply must carry them; content is optional and
                                             // keeps its previous value when absent.
                                             m_dActivityId = int.Parse(hListHt["id"].ToString());
                                             m_dActivityStartTime = long.Parse(hListHt["startTime"].ToString());
                                             m_dActivityEndTime = long.Parse(hListHt["endTime"].ToString());

                                             // The list is emptied before rewardList is examined,
                                             // so a reply without rewards leaves it empty and
                                             // Activitying returns false.
                                             if (m_arrLeagueRewardList == null)
                                             {
                                                 m_arrLeagueRewardList = new List<CollectExchangeRewardStruct>();
                                             }
                                             else
                                             {
                                                 m_arrLeagueRewardList.Clear();
                                             }

                                             JSONReader kReader = new JSONReader();
                                             ArrayList kRewardListAll = (ArrayList)hListHt["rewardList"];
                                             if (kRewardListAll != null)
                                             {
                                                 // Raw entries are converted to
                                                 // CollectExchangeRewardStruct and null results are
                                                 // skipped.
                                                 ArrayList arr1 = kReader.GetArrayFromRawArrayWithType(kRewardListAll, typeof(CollectExchangeRewardStruct));
                                                 if (arr1 != null && arr1.Count > 0)
                                                 {
                                                     foreach (CollectExchangeRewardStruct data in arr1)
                                                     {
                                                         if (data != null)
                                                         {
                                                             m_arrLeagueRewardList.Add(data);
                                                         }
                                                     }
                                                 }
                                             }
                                         }
                                         //解析玩家收集物数据
                                         Hashtable hUserInfoHt = (Hashtable)hDataHt["userInfo"];
                                         if (hUserInfoHt != null)
                                         {
                                             string sUid = hUserInfoHt["uid"].ToString();
                                             // Collected amount and status are applied only when
                                             // the reply's uid equals the current player id;
                                             // otherwise an error is logged and they stay
                                             // unchanged.
                                             if (sUid.Equals(SkyNetSDKController.PlayerId))
                                             {
                                                 m_dOwnCollectNum.Value = int.Parse(hUserInfoHt["collect"].ToString());
                                                 if (hUserInfoHt.ContainsKey("status"))
                                                 {
                                                     m_dStatus = int.Parse(hUserInfoHt["status"].ToString());
                                                 }
                                                 // The tracking call reports the collected amount
                                                 // divided by 10, so 35 is sent as 3.5.
                                                 DsTrack.MyCustomEventFlow(DlogSceneName.phonefare.ToString(), string.Empty, string.Empty, (m_dOwnCollectNum.Value * 1f / 10).ToString());
                                             }
                                             else
                                             {
                                                 Debug.LogError("服务器返回的信息的uid与当前玩家的uid不一致");
                                             }
                                         }
                                     }
                                 }
                             }
                             else
                             {
                                 // A non-zero error_code is only logged; no state changes.
                                 SkyNet.SkyNetDebugLog("got response from server for collect exchange config with error_code : " + ht["error_code"].ToString());
                             }
                         });
        }

        // Each call posts a new request with an empty parameter table and the cached handler.
        DelegatePesponse response = CollectExchangeNet.pm;
        DatacontrollerMgr.ShareInstance.PostMessage(CollectExchangeNet.CollectExchangeAct_Url, response, new Hashtable());
    }

    public static void SubmitExchange(int updateValue,ExchangeUpdateSource updateType,string info ,Action<bool> callBack = null)
    {
        Hashtable ExchangeSubmitData = new Hashtable();
        // type encodes the sign of updateValue and collect its magnitude: 30 sends type 1 and
        // collect 30, -30 sends type 2 and 30, and 0 sends type 0 with collect 1.
        var type = 0;
        if (updateValue > 0)
        {
            type = 1;
        }
        else if (updateValue < 0)
        {
            type = 2;
        }
        var uptvalue = type == 0 ? 1 : Mathf.Abs(updateValue);
        ExchangeSubmitData.Add("type", type);
        ExchangeSubmitData.Add("collect", uptvalue);
        ExchangeSubmitData.Add("source", (int)updateType);
        ExchangeSubmitData.Add("info", info);

        DelegatePesponse pm = new DelegatePesponse((Hashtable ht) =>
        {
            // Success needs error_code 0, msg "success", a data table and a matching uid; any
            // other outcome leaves isSuccess false.
            bool isSuccess = false;
            if (ht == null)
            {
                Debug.LogError("got not response from server for collect exchange submit.");
            }
            else if (int.Parse(ht["error_code"].ToString()) == 0)
            {
                if (ht.ContainsKey("server_time"))
                {
                    ServerTime.Instance.checkServerTime((string)(ht["server_time"].ToString()));
                }

                string msg = ht["msg"].ToString();
                if (msg.Equals("success"))
                {
                    // On success the server's collected amount replaces the local one, and status
                    // is updated when present.
                    Hashtable hDataHt = (Hashtable)ht["data"];
                    if (hDataHt != null)
                    {
                        string sUid = hDataHt["uid"].ToString();
                        if (sUid.Equals(SkyNetSDKController.PlayerId))
                        {
                            isSuccess = true;
                            m_dOwnCollectNum.Value = int.Parse(hDataHt["collect"].ToString());
                            if (hDataHt.ContainsKey("status"))
                            {
                                m_dStatus = int.Parse(hDataHt["status"].ToString());
                            }
                        }
                        else
                        {
                            Debug.LogError("服务器返回的信息的uid与当前玩家的uid不一致");
                        }
                    }
                }
                else
                {
                    Debug.LogError("got not response from server for collect exchange submit with msg : " + msg);
                }
            }
            else
            {
                Debug.LogError("got not response from server for collect exchange submit with error code : " + ht["error_code"]);
            }

            // The callback also runs for a null reply and for failures, receiving false.
            if (callBack != null)
            {
                callBack(isSuccess);
            }
        });
        // The last argument is true only when a callback was supplied.
        DatacontrollerMgr.ShareInstance.PostMessage(CollectExchangeSubmit_Url, pm, ExchangeSubmitData ,callBack != null);
    }

    /// <summary>
    /// Asks how many redemptions of a reward remain, sending the activity id that
    /// LoadCollectExchangeConfig stored.
    /// </summary>
    public static void CheckRemainNum(int iRewardId, Action<bool> callBack)
    {
        Hashtable ExchangeSubmitData = new Hashtable();
        ExchangeSubmitData.Add("sortId", m_dActivityId);
        ExchangeSubmitData.Add("itemId", iRewardId);
        DelegatePesponse pm = new DelegatePesponse((Hashtable ht) =>
        {
            bool isSuccess = false;

            if (ht == null)
            {
                Debug.LogError("got not response from server for check remain num.");
            }
            else if (int.Parse(ht["error_code"].ToString()) == 0)
            {
                if (ht.ContainsKey("server_time"))
                {
                    ServerTime.Instance.checkServerTime((string)(ht["server_time"].ToString()));
                }

                string msg = ht["msg"].ToString();
                if (msg.Equals("success"))
                {
                    Hashtable hDataHt = (Hashtable)ht["data"];
                    if (hDataHt != null)
                    {
                        // remainSum is stored as today's count and remain as the current count,
                        // the two values the exchange popup subscribes to.
                        m_dRemainExchangeTimeToday.Value = int.Parse(hDataHt["remainSum"].ToString());
                        m_dRemainExchangeTimeNow.Value = int.Parse(hDataHt["remain"].ToString());

                        // The callback gets true only when the current count is above zero,
                        // although both counts were updated.
                        if(m_dRemainExchangeTimeNow.Value > 0)
                        {
                            isSuccess = true;
                        }
                    }
                }
                else
                {
                    Debug.LogError("got not response from server for collect exchange submit with msg : " + msg);
                }
            }
            else
            {
                Debug.LogError("got not response from server for collect exchange submit with error code : " + ht["error_code"]);
            }

            if (callBack != null)
            {
                callBack(isSuccess);
            }
        });
        DatacontrollerMgr.ShareInstance.PostMessage(CollectExchangeRemainNum_Url, pm, ExchangeSubmitData, callBack != null);
    }

    /// <summary>
    /// Reports an int result code to the callback; the exchange popup turns these codes into
    /// messages.
    /// </summary>
    public static void SubmitTel(int iRewardId, string iTelNumber, Action<int> callBack)
    {
        Hashtable ExchangeSubmitData = new Hashtable();
        ExchangeSubmitData.Add("type", 1);
        ExchangeSubmitData.Add("itemId", iRewardId);
        ExchangeSubmitData.Add("tel", iTelNumber);
        DelegatePesponse pm = new DelegatePesponse((Hashtable ht) =>
        {
            // Starts as UnknownError; a null reply, a msg other than success, missing data or a
            // uid mismatch all leave it there.
            int iResult = (int)ExchangeTelSubmitResult.UnknownError;

            if (ht == null)
            {
                iResult = (int)(ExchangeTelSubmitResult.UnknownError);
                Debug.LogError("got not response from server for check remain num.");
                
            }
            else if (int.Parse(ht["error_code"].ToString()) == 0)
            {
                if (ht.ContainsKey("server_time"))
                {
                    ServerTime.Instance.checkServerTime((string)(ht["server_time"].ToString()));
                }

                string msg = ht["msg"].ToString();
                if (msg.Equals("success"))
                {
                    Hashtable hDataHt = (Hashtable)ht["data"];
                    if (hDataHt != null)
                    {
                        string sUid = hDataHt["uid"].ToString();
                        if (sUid.Equals(SkyNetSDKController.PlayerId))
                        {
                            iResult = (int)ExchangeTelSubmitResult.Success;
                            // A successful redemption also refreshes the collected amount from the
                            // reply.
                            m_dOwnCollectNum.Value = int.Parse(hDataHt["collect"].ToString());
                        }
                        else
                        {
                            Debug.LogError("服务器返回的信息的uid与当前玩家的uid不一致");
                        }
                    }
                }
                else
                {
                    Debug.LogError("got not response from server for collect exchange submit with msg : " + msg);
                }
            }
            else
            {
                // A non-zero error_code is passed through as the result, which is how codes
                // matching the ExchangeTelSubmitResult failure values reach the caller.
                iResult = int.Parse(ht["error_code"].ToString());
                Debug.LogError("got not response from server for collect exchange submit with error code : " + ht["error_code"]);
            }

            if (callBack != null)
            {
                callBack(iResult);
            }

            
        });
        DatacontrollerMgr.ShareInstance.PostMessage(CollectExchangeSubmitTel_Url, pm, ExchangeSubmitData, callBack != null);
    }

    public static bool Activitying
    {
        get
        {
            // False while no reward list is loaded or it is empty.
            if (m_arrLeagueRewardList == null || m_arrLeagueRewardList.Count <= 0)
            {
                return false;
            }

            long dCurrentTime = ServerTime.Instance.CurrentTimeStamp;

            // Active only when the current server stamp lies between start and end, both ends
            // included.
            if (m_dActivityStartTime > dCurrentTime || m_dActivityEndTime < dCurrentTime)
            {
                return false;
            }

            return true;
        }
    }
}
