/*
 * Drives a timed league event as static state: it loads the event config and rank data from the
 * server, tracks the event's phase and claims the player's reward. LoadData posts the config
 * request, and DelegateLeagueConfig parses times, limits and rewards. HandleActivityState then
 * picks the phase from server time and, for any phase from the start onward, requests rank data.
 * DelegateLeagueRank fills the leaderboard, own rank and prize status from that reply. Update must
 * be polled to move the phase forward and fire OnChangeState. Each request keeps its callback in
 * one static field, so a second request before the reply replaces the first callback. The file
 * also holds helpers that read server config for price labels and confirm dialogs, plus plain data
 * classes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
//魔晶联赛

public class ChampionshipMgr
{
    /// <summary>
    /// Relative endpoint paths handed to DatacontrollerMgr.PostMessage.
    /// </summary>
    private static string Championship_Url = "game/getLeagueConfig";
    private static string ChampionShop_Rank_Url = "game/getLeagueRank";
    private static string ChampionShip_GerPrize_Url = "game/receiveLeagueAward";
    public static string m_strActivityHelp;
    /// <summary>
    /// Compared directly with ServerTime.Instance.CurrentTimeStamp. m_dRewardEndTime is used as a
    /// length added to m_dActivityEndTime, not as an absolute time.
    /// </summary>
    private static uint m_dActivityStartTime;
    private static uint m_dActivityEndTime;
    private static uint m_dRewardEndTime;
    private static uint m_iStatus;

    public static int m_activityType;
    public static int m_collectItemId; // 收集道具的id
    private static int m_ServerFrequency; // 服务器后台配置的生成频率
    public static int m_GenerateFrequency; // 经过本地修正的最终生成频率
    private static int m_lowerLimit; // 后台配置的游戏限制下限
    private static int m_upperLimit; // 后台配置的游戏限制上限
    public static int m_currentGameLimitRedPocket; // 当前这一次游戏中限制生成的个数

    /// <summary>
    /// Set by HandleActivityState after a successful config reply and moved forward by Update.
    /// </summary>
    static LEAGUE_STATE m_kCurLeagueState;
    public static List<LeagueReward> m_arrLeagueRewardList;
    public static List<LeagueRankDataStruct> m_arrLeagueRankList;

    public static LeagueMyRankDataStruct m_kMySelfRankData;
    public static LeagueRewardStatus m_kMyRankPrizeData;

    //活动id
    public static int m_dCurrentActivityId;//活动期数

    //活动进入下一阶段时候的回调
    public static System.Action OnChangeState;

    //排行榜更新完毕后的回调
    private static System.Action OnRankDataUpdated;

    //联赛加载完毕的回调
    private static System.Action OnLoadDataComplete;

    public static void LoadData()
    {
        // A built-in help text is set first so there is text even without a config reply; a
        // successful reply replaces it with the server's ActivityHelp.
        m_strActivityHelp = "[19678E]活动规则:\n" +
                                  "1、魔晶联赛不定期开启，每次开启前两天会有开启倒计时提示\n" +
                                  "2、魔晶联赛的成绩以联赛进行期间用户在游戏中的最高成绩为准\n" +
                                  "3、魔晶联赛结束后以结束时候的排名为依据领取奖励，用户将有24小时的奖励领取时间，逾期视作放弃领取此次奖励\n" +
                                  "4、若用户获得实物奖励，需上传个人信息，个人信息填写错误，或者不填写视作放弃此次领奖\n" +
                                  "5、凡参与魔晶联赛, 即有机会赢取大奖\n";

        // Passing null means no completion callback, and the last PostMessage argument becomes
        // false.
        LoadData(null);
    }

    //随机这次游戏中R2的生成频率，用来计算下次R2生成时间
    public static void generateRandomFrequency()
    {
        // Example: a server frequency of 500 gives a value from 400 to 600, since the integer
        // Range excludes 101.
        m_GenerateFrequency = m_ServerFrequency + UnityEngine.Random.Range(-100, 101); // 返回[-100, 100]的整数
    }

    //随机这次游戏中R2个数的上限，用来判断是否在游戏中停止生成R2
    public static void generateGameLimitRedPocket()
    {
        // Integer Range excludes its upper bound, so the +1 makes m_upperLimit reachable; limits 2
        // and 5 give 2, 3, 4 or 5.
        m_currentGameLimitRedPocket = UnityEngine.Random.Range(m_lowerLimit, m_upperLimit + 1);
    }

    public static void LoadData(System.Action act)
    {
        // Stored before posting and called by DelegateLeagueConfig on every outcome; the last
        // PostMessage argument is true only when a callback is given.
        OnLoadDataComplete = act;
        Hashtable http_request = new Hashtable();
        DatacontrollerMgr.ShareInstance.PostMessage(Championship_Url, new DelegatePesponse(DelegateLeagueConfig), http_request, act != null); 
    }

    public static void LoadRankData(System.Action OnSuccess = null)
    {
        // Without a player id nothing is sent, and OnRankDataUpdated is neither replaced nor
        // called.
        if (!string.IsNullOrEmpty(SkyNetSDKController.PlayerId))
        {
            Hashtable http_request = new Hashtable();
            OnRankDataUpdated = OnSuccess;
            DatacontrollerMgr.ShareInstance.PostMessage(ChampionShop_Rank_Url, new DelegatePesponse(DelegateLeagueRank), http_request, OnSuccess != null);
        }
        else
        {
            Debug.LogError("Your PlayerId is null..");
        }
    }

    public static void GetPrize(System.Action<bool> OnGetCallBack = null)
    {
        // Stored before the checks so DelegateGetPrize reports to the latest caller; a later call
        // replaces it even while an earlier claim is pending.
        m_kOnGetPrizeCallBack = OnGetCallBack;
        // A claim is sent only when rank data has been loaded, status is 1 and entity is not 1. In
        // every other case the callback gets false at once with no request.
        if (m_kMyRankPrizeData != null && m_kMyRankPrizeData.status == 1)
        {
            if (m_kMyRankPrizeData.entity != 1)
            {
                Hashtable http_request = new Hashtable();
                DatacontrollerMgr.ShareInstance.PostMessage(ChampionShip_GerPrize_Url, new DelegatePesponse(DelegateGetPrize), http_request, false);
                return;
            }
        }
        if (OnGetCallBack != null)
        {
            OnGetCallBack(false);
        }
    }

    private static System.Action<bool> m_kOnGetPrizeCallBack;

    static void DelegateGetPrize(Hashtable ht)
    {
        // Reports true only when error_code equals SUCCESS and data is exactly the text "True".
        // That true comes from the item grant's completion delegate, not from the end of this
        // method. All other outcomes, a null reply included, report false.
        if (ht == null)
        {
            Debug.LogError("got not response from server for get league prize.");
        }
        else if ((int)int.Parse(ht["error_code"].ToString()) == (int)NetErrorCode.SUCCESS)
        {
            string data = ht["data"].ToString();
            if (data.Equals("True"))
            {
                // Marked locally so a repeat GetPrize call fails the status check without
                // contacting the server.
                m_kMyRankPrizeData.status = 3;
                // rewardId is text here and goes through int.Parse before the reward list lookup.
                List<KeyValuePair<int, int>> myItemList = PlayerItemManager.GetItemsListByRewardId(int.Parse(m_kMyRankPrizeData.rewardId));
                PlayerItemManager.AddItemsByRewardList(myItemList, FlowReason.LEAGUE_PRIZE, true, false, delegate() {
                    if (m_kOnGetPrizeCallBack != null)
                    {
                        m_kOnGetPrizeCallBack(true);
                    }
                } , "物品获得", "确定", false, false, string.Empty);


                return;
            }
        }
        else
        {
            Debug.LogError("got response from server for get league prize with error_code : " + ht["error_code"].ToString());
        }

        if (m_kOnGetPrizeCallBack != null)
        {
            m_kOnGetPrizeCallBack(false);
        }
    }

    static void DelegateLeagueRank(Hashtable ht)
    {
        if (ht == null)
        {
            Debug.LogError("got not response from server for league rank data.");
        }
        else if ((int)int.Parse(ht["error_code"].ToString()) == (int)NetErrorCode.SUCCESS)
        {
            JSONReader jReader = new JSONReader();
            ServerTime.Instance.checkServerTime(ht["server_time"].ToString());
            if (ht["data"] != null)
            {
                Hashtable dataHashtable = (Hashtable)ht["data"];
                if (dataHashtable != null)
                {
                    ArrayList rankArrayHashtable = (ArrayList)dataHashtable["rank"];
                    if (rankArrayHashtable != null)
                    {
                        //换班排行榜数据
                        if (m_arrLeagueRankList == null)
                            m_arrLeagueRankList = new List<LeagueRankDataStruct>();
                        else
                            m_arrLeagueRankList.Clear();

                        var rankList = jReader.GetArrayFromRawArrayWithType(rankArrayHashtable, typeof(LeagueRankDataStruct));
                        if (rankList != null && rankList.Count > 0)
                        {
                            foreach (var item in rankList)
                            {
                                var rankStruct = item as LeagueRankDataStruct;
                                // Entries that don't convert to LeagueRankDataStruct are skipped.
                                if (rankStruct != null)
                                {
                                    m_arrLeagueRankList.Add(rankStruct);
                                }
                            }
                        }
                    }

                    //换班自己排名数据
                    m_kMySelfRankData = jReader.GetObjectFromHashtableWithType((Hashtable)dataHashtable["myself"], typeof(LeagueMyRankDataStruct)) as LeagueMyRankDataStruct;

                    //换班自己的领奖记录
                    m_kMyRankPrizeData = jReader.GetObjectFromHashtableWithType((Hashtable)dataHashtable["status"], typeof(LeagueRewardStatus)) as LeagueRewardStatus;

                }
            }
        }
        else
        {
            Debug.LogError("got response from server for league rank data with error_code : " + ht["error_code"].ToString());

        }

        // Called after errors as well as success, so callers cannot take the call itself as proof
        // of fresh data.
        if (OnRankDataUpdated != null)
        {
            OnRankDataUpdated();
        }
    }


    static void DelegateLeagueConfig(Hashtable ht)
    {
        if (ht == null)
        {
            Debug.LogError("got not response from server for championshop config.");
        }
        else if ((int)int.Parse(ht["error_code"].ToString()) == (int)NetErrorCode.SUCCESS)
        {
            JSONReader jReader = new JSONReader();
            ServerTime.Instance.checkServerTime(ht["server_time"].ToString());
            if (ht["data"] != null)
            {
                Hashtable dataHashtable = (Hashtable)ht["data"];
                if (dataHashtable != null)
                {
                    //活动config配置
                    Hashtable confHashtable = (Hashtable)dataHashtable["conf"];
                    if (confHashtable != null)
                    {
                        //换班配置
                        string actHelpStr = confHashtable["ActivityHelp"].ToString();
                        if (actHelpStr != null)
                        {
                            // Turns the two-character escape sequence backslash-n sent by the
                            // server into real line breaks.
                            actHelpStr = actHelpStr.Replace(@"\n", "\n");
                        }
                        m_strActivityHelp = actHelpStr;
                        m_dActivityStartTime = uint.Parse(confHashtable["ActivityStartTime"].ToString());
                        m_dActivityEndTime = uint.Parse(confHashtable["ActivityEndTime"].ToString());
                        m_dRewardEndTime = uint.Parse(confHashtable["RewardEndTime"].ToString());
                        m_dCurrentActivityId = int.Parse(confHashtable["ActivityID"].ToString());
                        m_activityType = int.Parse(confHashtable["activityType"].ToString());
                        if (confHashtable.ContainsKey("collectItem"))
                        {
                            m_collectItemId = int.Parse(confHashtable["collectItem"].ToString());
                        }
                        else
                        {
                            m_collectItemId = 23002; // 配置中没有收集道具时使用默认道具
                        }
                        
                        m_ServerFrequency = int.Parse(confHashtable["frequency"].ToString());
                        m_lowerLimit = int.Parse(confHashtable["lowerLimit"].ToString());
                        m_upperLimit = int.Parse(confHashtable["upperLimit"].ToString());

                        // The reward list is emptied even when AwardList is absent, so a config
                        // without awards leaves it empty rather than stale.
                        if (m_arrLeagueRewardList == null)
                            m_arrLeagueRewardList = new List<LeagueReward>();
                        else
                            m_arrLeagueRewardList.Clear();

                        ArrayList awardArrayHashtable = (ArrayList)confHashtable["AwardList"];
                        if (awardArrayHashtable != null)
                        {
                            var awardList = jReader.GetArrayFromRawArrayWithType(awardArrayHashtable, typeof(LeagueReward));
                            if (awardList != null && awardList.Count > 0)
                            {
                                foreach (var item in awardList)
                                {
                                    var awardStruct = item as LeagueReward;
                                    if (awardStruct != null)
                                    {
                                        m_arrLeagueRewardList.Add(awardStruct);
                                    }
                                }
                            }
                        }

                        // The phase is only recomputed after a successful parse of conf; on any
                        // failure the previous state stays.
                        HandleActivityState();
                    }
                }
            }
        }
        else
        {
            SkyNet.SkyNetDebugLog("got response from server for championshop config with error_code : " + ht["error_code"].ToString());

        }

        // Fires on every path, failure included, after the phase and any rank request have been
        // handled.
        if (OnLoadDataComplete != null)
        {
            OnLoadDataComplete();
        }


    }

    static void HandleActivityState()
    {
        // A start time of 0 means no event is configured, so the state is NONE and no rank data is
        // requested.
        if (m_dActivityStartTime == 0)
        {
            m_kCurLeagueState = LEAGUE_STATE.NONE;
            return;
        }

        // Example with start 1000, end 2000 and reward length 500: time 900 gives PRE_ACTIVITY,
        // 1500 gives ACTIVITI_ING, 2200 gives PRIZE_ING and 2600 gives ACTIVITY_END. Every phase
        // from the start onward requests rank data.
        if (ServerTime.Instance.CurrentTimeStamp < m_dActivityStartTime)
        {
            m_kCurLeagueState = LEAGUE_STATE.PRE_ACTIVITY;

        }
        else
        {
            if (ServerTime.Instance.CurrentTimeStamp < m_dActivityEndTime)
            {
                m_kCurLeagueState = LEAGUE_STATE.ACTIVITI_ING;
                LoadRankData();
            }
            else
            {
                if (ServerTime.Instance.CurrentTimeStamp < m_dActivityEndTime + m_dRewardEndTime)
                {
                    m_kCurLeagueState = LEAGUE_STATE.PRIZE_ING;
                    LoadRankData();
                }
                else
                {
                    m_kCurLeagueState = LEAGUE_STATE.ACTIVITY_END;
                    LoadRankData();
                }
            }
        }
    }

    public static void Update()
    {

        // Moves at most one phase forward per call and never backward; NONE and ACTIVITY_END never
        // change here. Unlike HandleActivityState, a transition doesn't request rank data.
        switch (m_kCurLeagueState)
        {
            case LEAGUE_STATE.PRE_ACTIVITY:
                {
                    if (ServerTime.Instance.CurrentTimeStamp >= m_dActivityStartTime)
                    {
                        m_kCurLeagueState = LEAGUE_STATE.ACTIVITI_ING;
                        if (OnChangeState != null)
                        {
                            OnChangeState();
                        }
                    }
                }
                break;
            case LEAGUE_STATE.ACTIVITI_ING:
                {
                    if (ServerTime.Instance.CurrentTimeStamp >= m_dActivityEndTime)
                    {
                        m_kCurLeagueState = LEAGUE_STATE.PRIZE_ING;
                        if (OnChangeState != null)
                        {
                            OnChangeState();
                        }
                    }
                }
                break;
            case LEAGUE_STATE.PRIZE_ING:
                {
                    // Uses the same end-plus-length sum as HandleActivityState, so both agree on
                    // when the reward window closes.
                    if (ServerTime.Instance.CurrentTimeStamp >= (m_dActivityEndTime + m_dRewardEndTime))
                    {
                        m_kCurLeagueState = LEAGUE_STATE.ACTIVITY_END;
                        if (OnChangeState != null)
                        {
                            OnChangeState();
                        }
                    }
                }
                break;
        }
    }

    /// <summary>
    /// 该状态剩余时间
    /// </summary>
    public static long CurrentStateRestTime
    {
        get
        {
            // Time left until the current phase's boundary; for example, end 2000 and now 1500 in
            // ACTIVITI_ING gives 500. NONE and ACTIVITY_END give 0.
            switch (m_kCurLeagueState)
            {
                case LEAGUE_STATE.PRE_ACTIVITY:
                    return m_dActivityStartTime - ServerTime.Instance.CurrentTimeStamp;
                case LEAGUE_STATE.ACTIVITI_ING:
                    return m_dActivityEndTime - ServerTime.Instance.CurrentTimeStamp;
                case LEAGUE_STATE.PRIZE_ING:
                    return (m_dActivityEndTime + m_dRewardEndTime) - ServerTime.Instance.CurrentTimeStamp;
                default:
                    return 0;
            }
        }
    }

    public static LEAGUE_STATE CurrentActivityState
    {
        get
        {
            return m_kCurLeagueState;
        }
    }


    public static uint ActivityStartTime
    {
        get { return m_dActivityStartTime; }
    }

    public static uint ActivityEndTime
    {
        get { return m_dActivityEndTime; }
    }

    public static uint RewardLastTime
    {
        // Returns the reward window length, not an absolute end time.
        get { return m_dRewardEndTime; }
    }

}

public class ChampionshipSaveData : SaveAble
{
    public SerializableDictionary<int, int> m_maxScoreInChampionShip = new SerializableDictionary<int, int>();
}

public class LeagueRankDataStruct : LeagueMyRankDataStruct
{
    /// <summary>
    /// Adds a display name to the own-rank fields for each leaderboard row.
    /// </summary>
    public string nick { get; set; }
}

public class LeagueMyRankDataStruct : IBaseDataObject
{
    /// <summary>
    /// 用户Id
    /// </summary>
    public string userId { get; set; }
    /// <summary>
    /// 持有宠物等级
    /// </summary>
    public uint pet_level { get; set; }
    /// <summary>
    /// 主角皮肤Id
    /// </summary>
    public uint role_id { get; set;}
    /// <summary>
    /// 主角等级
    /// </summary>
    public uint role_level { get; set; }
    /// <summary>
    /// 游戏得分
    /// </summary>
    public uint score { get; set; }
    /// <summary>
    /// 本次活动排名
    /// </summary>
    public uint rank { get; set; }
    /// <summary>
    /// 宠物Id
    /// </summary>
    public int pet_id { get; set; }

    public string headImg { get; set; }
}

public class LeagueReward : IBaseDataObject
{
    /// <summary>
    /// 排名开始
    /// </summary>
    public uint rewardStartNum { get; set; }
    /// <summary>
    /// 排名结束
    /// </summary>
    public uint rewardEndNum { get; set; }

    /// <summary>
    /// 0为礼包奖励，1为物品奖励,2为话费充值
    /// </summary>
    public uint entity { get; set; }
    /// <summary>
    /// 奖励礼包序列号
    /// </summary>
    public string rewardId { get; set; }
    /// <summary>
    /// 物品描述
    /// </summary>
    public string rewardDesc { get; set; }
}

public class LeagueRewardStatus : IBaseDataObject
{
    /// <summary>
    /// 0为礼包奖励，1为物品奖励,2为话费充值
    /// </summary>
    public uint entity { get; set; }

    /// <summary>
    /// 奖励礼包序列号
    /// </summary>
    public string rewardId { get; set; }

    /// <summary>
    /// 活动状态（-1:未参加活动,0:奖励未领取 1:奖励已生成 2:礼包已领取 3:物品已领取 4:实物已领取）
    /// </summary>
    public uint status { get; set; }

    public uint myRank { get; set; }

    public uint ActivityID { get; set; }

}

public class PriceDisplayMgr
{
    public static bool ShouldShowBoughtPrice(int iProductId)
    {
        // Operator versions always show the price. Otherwise the price is hidden only when the
        // product id appears in m_arrShowDescProducts of the first price display entry.
        if (SkyNet.IsOperatorVersion()){ return true; }

        PriceDisplayData[] PriceDisplayConfig = SingleTon<ServerConfig>.Instance.GetPriceDisplayConfig();
        if (PriceDisplayConfig != null && PriceDisplayConfig.Length >= 1 && PriceDisplayConfig[0].m_arrShowDescProducts != null)
        {
            if (Utils.ArrayIndexOf(PriceDisplayConfig[0].m_arrShowDescProducts, iProductId) >= 0)
            {
                return false;
            }
        }

        return true;
    }

    public static string GetProductButtonContent(int iProductId)
    {
        // An empty result means the button keeps its normal price text.
        bool shouldShowBoughtPrice = ShouldShowBoughtPrice(iProductId);

        if (shouldShowBoughtPrice)
        {
            // 显示购买价格时不修改按钮描述内容
            return string.Empty;
        }

        //最终购买提示配置
        ContentData[] commonConfigData = SingleTon<ServerConfig>.Instance.GetCommonConfig(1);
        if (commonConfigData != null)
        {
            // Lookups run in order and the first match wins: common config entry 1 by product id
            // text, then the special-cased id below, then the gift bag list.
            for (int i = 0; i < commonConfigData.Length; i++)
            {
                if (commonConfigData[i].productID == iProductId.ToString())
                {
                    return commonConfigData[i].desc;
                }
            }
        }

        if (iProductId == 40072)
        {
            // This product id takes its label from LotteryMgr instead of config.
            return LotteryMgr.m_packageButtonStr;
        }

        List<GiftBagServerConfig> ProductIDList = GiftBagMgr.Instance.GiftBagServerList;
        for (int i = 0; i < ProductIDList.Count; i++)
        {
            if (ProductIDList[i].productID.Equals(iProductId))
            {
                return ProductIDList[i].descr;
            }
        }

        return string.Empty;
    }
}

public class SecondComfirmMgr
{
    public static bool ShouldShowConfirmDialogByCostId(int iCostId)
    {
        // Operator versions always confirm. With config present, the dialog shows when the cost
        // id's decimal text appears anywhere in the config string.
        if (SkyNet.IsOperatorVersion()) { return true; }

        string buyConfirm = ServerConfig.GetConfig(ServerConfigType.SecondComfirm);
        if (string.IsNullOrEmpty(buyConfirm))
        {
            // 配置不存在时显示确认弹出框
            return true;
        }

        return buyConfirm.Contains(iCostId.ToString());
    }

    public static bool ShouldShowConfirmDialogByProductId(string productId)
    {
        // Finds the product's cost id and defers to the cost-id check; a product not in the list
        // always shows the dialog.
        for (int i = 0; i < ConfigData.Instance.ProductInfoConfigList.Count; i++)
        {
            if (ConfigData.Instance.ProductInfoConfigList[i].ProductID == productId)
                return ShouldShowConfirmDialogByCostId(ConfigData.Instance.ProductInfoConfigList[i].ID);
        }
        return true;
    }

    public static bool ShouldShowConfirmDialogByType(SecondConfirmType type)
    {
        // Starts as true, so a missing config, EBuyRole or any unlisted type shows the dialog. The
        // listed cases read flags from the first config entry, where 1 means show.
        bool bRet = true;
        if (SkyNet.IsOperatorVersion()) {return true;}
        SecondConfirmData[] SecondConfirmConfig = SingleTon<ServerConfig>.Instance.GetSecondConfig();
        if (SecondConfirmConfig != null && SecondConfirmConfig.Length >= 1)
        {
            switch (type)
            {
                case SecondConfirmType.EBuyRole:
                    break;
                case SecondConfirmType.EBuyGift:
                    bRet = (SecondConfirmConfig[0].buyGift == 1);
                    break;
                case SecondConfirmType.ENotEnoughGoldOrDiamond:
                    bRet = (SecondConfirmConfig[0].poor == 1);
                    break;                
                case SecondConfirmType.EOthers:
                    bRet = (SecondConfirmConfig[0].buyRole == 1);
                    break;
            }
        }

        return bRet;
    }
}

public class DataRand
{
    public int rand1;
    public int rand2;
    public int rand3;
}

public class DataRand_F
{
    public int rand1;
    public int rand2;
    public float rand3;
}
