/*
 * Runs the lottery wheel. It builds an eight-prize pool from the lottery config table, draws one
 * prize by weight, grants prizes, sells tickets and a take-everything package, and reads the
 * activity window from the server. GenerateAwardPoolList has to run before drawing, because
 * DrawLottery, AddOneAward, GetLotteryID and PurchaseBringAllAward all index into the
 * LotteryIDList it fills. DrawLottery records the winning pool index, which the take-everything
 * purchase then leaves out. LoadDrawLotteryConfig stores server settings in static fields read by
 * the activity properties and the ticket purchase, while the lifetime draw count lives in saved
 * GameData and limits which levels a free draw may hit.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class LotteryMgr : ISingleton<LotteryMgr>
{
    private const string getDrawActConfig_Url = "draw/getDrawActConfig";
    private const string drawReward_Url = "draw/drawReward";

    /// <summary>
    /// Product table IDs looked up in ProductInfoConfigDic for the one-ticket, three-ticket and
    /// take-everything purchases.
    /// </summary>
    private const int OneLotteryProductID = 40070;
    private const int ThreeLotteryProductID = 40071;
    public const int BringAllAwardProductID = 40072;

    /// <summary>
    /// Thresholds on LotteryCounter used by DrawLotteryFree: below 4 draws only the low level is
    /// allowed, from 4 to 6 up to the middle/high level, and from 7 on the whole pool.
    /// </summary>
    private const int LotteryCountMiddleLimit = 4;
    private const int LotteryCountHighLimit = 7;

    /// <summary>
    /// The current pool of lottery IDs in grid order; positions in this list are the indices
    /// DrawLottery returns and AddOneAward takes.
    /// </summary>
    private List<int> LotteryIDList = new List<int>();
    private List<Cfg_LotteryConfig> mConfigList = ConfigData.Instance.LotteryConfigList;
    private Dictionary<int, Cfg_LotteryConfig> mConfigDic = ConfigData.Instance.LotteryConfigDic;
    /// <summary>
    /// Distinct prizes each level slot adds to the pool, indexed like LevelList (slot 0 is
    /// LotteryLevel 1, slot 3 is LotteryLevel 4); the counts add up to 8.
    /// </summary>
    private int[] NeedCount = new[] { 3, 2, 2, 1 };
    /// <summary>
    /// Per-level ID lists and matching cumulative ShowWeight lists built by InitLevelList; each
    /// weight list starts at 0 and has one more entry than its ID list.
    /// </summary>
    private List<List<int>> LevelList = new List<List<int>>();
    private List<List<int>> LevelWeight = new List<List<int>>();
    private Cfg_ItemConfig mItemConfig;
    /// <summary>
    /// Last prize granted by AddOneAward as (item ID, count); an item ID of -1 means the prize was
    /// turned into diamonds, and (0, 0) means the grant failed.
    /// </summary>
    public KeyValuePair<int, int> itemResult;

    /// <summary>
    /// Pool index of the last successful draw, or -1 when nothing has been drawn on this instance.
    /// </summary>
    private int LastDrawLotteryIndex = -1;

    private int lotteryCounter = -1;
    public int LotteryCounter
    {
        get
        {
            // The saved GameData value is read on every get, so the field only mirrors it and
            // never overrides it.
            lotteryCounter = GDM.getSaveAbleData<GameData>().LotteryCount;
            return lotteryCounter;
        }
        set
        {
            // The setter stores the field and LotteryCount, then saves GameData.
            lotteryCounter = value;
            GDM.getSaveAbleData<GameData>().LotteryCount = value;
            GDM.Save(SAVE_DATA_TYPE.GameData);
        }
    }

    /// <summary>
    /// Callback for the pending ticket upload; UploadTicketNum overwrites it, so only the latest
    /// caller is notified.
    /// </summary>
    private Action mOnUploadTicketComplete;
    #region

    #region server response

    /// <summary>
    /// Activity window filled by LoadDrawLotteryConfig; while both times are still 0, Activitying
    /// is false because the end time lies before now.
    /// </summary>
    private static long m_dActivityStartTime = 0;
    private static long m_dActivityEndTime = 0;
    private static int m_dActivityId = 0;
    public static string m_buyButtonStr = null;
    public static string m_packageButtonStr = null;
    public static string m_packageDescStr = null;
    /// <summary>
    /// b_buttonConfirm is true only for the value 1; PurchaseTicket passes it to the purchase call
    /// in the place where the three-ticket path passes the second-confirm check.
    /// </summary>
    public static int m_buttonConfirm = 0;
    public static bool b_buttonConfirm
    {
        get { return m_buttonConfirm == 1 ? true : false; }
    }
    /// <summary>
    /// m_freeDay is the number of days after m_firstLogin that free draws last, and m_freeEnd is a
    /// separate cut-off timestamp; FreeActivitying and TomorrowHaveActivity check both.
    /// </summary>
    public static int m_freeDay = 0;
    public static long m_firstLogin = 0;
    public static long m_freeEnd = 0;
    public static int m_hotArea = 0;
    /// <summary>
    /// 是否开启 抽奖免费活动
    /// </summary>
    /// <returns></returns>
    public static bool FreeActivitying
    {
        get
        {
            // Free draws need now inside [m_firstLogin, m_freeEnd] and the current time no later
            // than first login plus m_freeDay days. While inside, reading the property also clears
            // bUseTodayLottery and re-stamps LastLotteryUpdateTime once now passes the start of
            // the day after the last stamp, so a read changes save data without saving it.
            long timeNow = ServerTime.Instance.CurrentTimeStamp;
            if (timeNow >= m_firstLogin && timeNow <= m_freeEnd)
            {
                DateTime actTime = ServerTime.Instance.CurrentDateTime;
                DateTime loginTime = TimeUtils.GetNoralTime(m_firstLogin.ToString());
                DateTime loginTimeAdd = loginTime.AddDays(m_freeDay);
                if (actTime <= loginTimeAdd)
                {
                    DateTime LastLotteryUpdateTime = TimeUtils.GetNoralTime(GDM.getSaveAbleData<GameData>().LastLotteryUpdateTime.ToString());
                    if (actTime > LastLotteryUpdateTime.AddDays(1).Date)
                    {
                        GDM.getSaveAbleData<GameData>().bUseTodayLottery = false;
                        GDM.getSaveAbleData<GameData>().LastLotteryUpdateTime = ServerTime.Instance.CurrentTimeStamp;
                    }
                    return true;
                }
            }
            return false;
        }
    }

    /// <summary>
    /// 是否第二天免费抽奖
    /// </summary>
    /// <returns></returns>
    public bool TomorrowHaveActivity
    {
        get
        {

            long timeNow = ServerTime.Instance.CurrentTimeStamp;
            if (timeNow >= m_firstLogin && timeNow <= m_freeEnd)
            {
                DateTime actTime = ServerTime.Instance.CurrentDateTime;
                DateTime loginTime = TimeUtils.GetNoralTime(m_firstLogin.ToString());
                DateTime loginTimeAdd = loginTime.AddDays(m_freeDay);

                // The same check moved one day ahead: with m_freeDay 3 it holds while now is at
                // most first login plus 2 days, and fails after that.
                if (actTime.AddDays(1) <= loginTimeAdd)
                {
                    return true;
                }

            }
            return false;
        }
    }
    /// <summary>
    /// 否在营销活动期
    /// </summary>
    /// <returns></returns>
    public static bool Activitying
    {
        get
        {

            //测试版关闭次活动
            if (SkyNet.IsOperatorVersion()) return false;
            // The window is inclusive at both ends: start <= now <= end.
            long timeNow = ServerTime.Instance.CurrentTimeStamp;
            if (m_dActivityStartTime > timeNow ||
                m_dActivityEndTime < timeNow)
            {
                return false;
            }
            return true;
        }
    }
    /// <summary>
    /// 发送请求转盘配置
    /// </summary>
    /// <returns></returns>
    private static DelegatePesponse rm = null;
    /// <summary>
    /// The response handler is built once and kept in the static rm, so every later call posts with
    /// the same delegate.
    /// </summary>
    public static void LoadDrawLotteryConfig()
    {
        if (rm == null)
        {
            rm = (ht) =>
            {
                if (ht == null)
                {
                    Debug.LogError("got not response from server for lottery config.");
                    return;
                }

                int error_code = int.Parse(ht["error_code"].ToString());
                // Only error_code 0 updates state; other codes are logged and every static field
                // keeps its previous value.
                if (error_code == 0)
                {
                    if (ht.ContainsKey("server_time"))
                        ServerTime.Instance.checkServerTime(ht["server_time"].ToString());

                    if (ht["data"] != null)
                    {
                        Hashtable data = (Hashtable)ht["data"];
                        if (data != null)
                        {
                            Hashtable config = (Hashtable)data["config"];
                            if (config != null && config.Count > 0)
                            {
                                // Each field is overwritten only when its key is present; absent
                                // keys keep the value from an earlier response or the default.
                                if (config.ContainsKey("id"))
                                {
                                    m_dActivityId = int.Parse(config["id"].ToString());
                                }
                                if (config.ContainsKey("startTime"))
                                {
                                    m_dActivityStartTime = long.Parse(config["startTime"].ToString());
                                }
                                if (config.ContainsKey("endTime"))
                                {
                                    m_dActivityEndTime = long.Parse(config["endTime"].ToString());
                                }
                                if (config.ContainsKey("buyButton"))
                                {
                                    m_buyButtonStr = config["buyButton"].ToString();
                                }
                                if (config.ContainsKey("packageButton"))
                                {
                                    m_packageButtonStr = config["packageButton"].ToString();
                                }
                                if (config.ContainsKey("packageDesc"))
                                {
                                    m_packageDescStr = config["packageDesc"].ToString();
                                }
                                if (config.ContainsKey("freeDay"))
                                {
                                    m_freeDay = int.Parse(config["freeDay"].ToString());
                                }
                                if (config.ContainsKey("hotArea"))
                                {
                                    m_hotArea = int.Parse(config["hotArea"].ToString());
                                }
                                if (config.ContainsKey("buttonConfirm"))
                                {
                                    m_buttonConfirm = int.Parse(config["buttonConfirm"].ToString());
                                }

                            }
                            // userInfo is read even when config was empty, so first-login and
                            // free-end times can update without the activity settings.
                            Hashtable userInfo = (Hashtable)data["userInfo"];


                            if (userInfo != null)
                            {
                                if (userInfo.ContainsKey("firstLogin"))
                                {
                                    m_firstLogin = long.Parse(userInfo["firstLogin"].ToString());
                                }
                                if (userInfo.ContainsKey("freeEnd"))
                                {
                                    m_freeEnd = long.Parse(userInfo["freeEnd"].ToString());
                                }

                            }

                        }

                    }
                }
                else
                {
                    SkyNet.SkyNetDebugLog("got response from server for lottery config with error_code : " + ht["error_code"].ToString());
                }
            };
        }

        DelegatePesponse callback = LotteryMgr.rm;
        // Posted with an empty request; the result arrives later through rm.
        DatacontrollerMgr.ShareInstance.PostMessage(getDrawActConfig_Url, callback, new Hashtable());
    }

    #endregion server response
    #endregion

    #region GetAwardPoolList

    /// <summary>
    /// 得到奖池的List，且奖池已经保证每个级别的奖品数量
    /// </summary>
    /// <returns></returns>
    public List<int> GenerateAwardPoolList()
    {
        // Clearing first means every call draws a new pool; callers that only redisplay use
        // GetAwardPoolList instead.
        LotteryIDList.Clear();

        // The level lists are built once and reused for later pools.
        if (this.LevelList.Count <= 0 || this.LevelWeight.Count <= 0)
        {
            InitLevelList();
        }
        int[] lotteryPoolCount = new int[5];
        // Levels are filled from the top tier down, so the pool lists 1 prize of level 4, then 2
        // of level 3, 2 of level 2 and 3 of level 1.
        for (int i = 3; i >= 0; i--)
        {
            List<int> IDSubList = LevelList[i];
            List<int> WeightList = LevelWeight[i];
            lotteryPoolCount[i] = 0;
            // Picks repeat until the level holds NeedCount[i] distinct IDs; a pick already in the
            // pool counts as found but does not raise the count.
            while (lotteryPoolCount[i] < NeedCount[i])
            {
                // The int Range returns 0 up to, but not including, the last cumulative weight.
                // Example: weights [0, 10, 40] give 0 to 39, and a roll of 25 lies in [10, 40) and
                // selects IDSubList[1].
                int randomNum = UnityEngine.Random.Range(0, WeightList[WeightList.Count - 1]);
                bool findIt = false;
                for (int j = 0; j < WeightList.Count; j++)
                {
                    if (randomNum >= WeightList[j] && randomNum < WeightList[j + 1])
                    {
                        if (!LotteryIDList.Contains(IDSubList[j]))
                        {
                            lotteryPoolCount[i]++;
                            LotteryIDList.Add(IDSubList[j]);
                        }
                        findIt = true;
                    }
                }
                // Reached only when no range matched; it ends this level early and leaves it
                // short.
                if (!findIt)
                {
                    Debug.LogError("LotteryMgr - GetAwardPoolList() : Range Error, can't find it.");
                    break;
                }
            }
        }
        // Eight is 3 + 2 + 2 + 1 from NeedCount; a shorter pool is logged but still returned.
        if (LotteryIDList.Count != 8)
        {
            Debug.LogError("LotteryMgr - GetAwardPoolList() : LotteryIDList.Count:" + LotteryIDList.Count);
        }
        return LotteryIDList;
    }

    /// <summary>
    /// Returns the existing pool without regenerating; a pool whose size is not 8 is logged but
    /// still returned.
    /// </summary>
    public List<int> GetAwardPoolList()
    {
        if (LotteryIDList.Count == 8)
        {
            return LotteryIDList;
        }
        else
        {
            Debug.LogError("Has't Generate award pool List before.");
            return LotteryIDList;
        }
    }

    public List<Cfg_LotteryConfig> ConfigList
    {
        get
        {
            if (mConfigList != null)
            {
                return mConfigList;
            }
            Debug.LogError("mConfigList is null.");
            return null;
        }
    }

    /// <summary>
    /// Init level list. Put different level lotteryItemList into them.
    /// </summary>
    private void InitLevelList()
    {
        // Rebuilds from scratch; each of the four weight lists is seeded with 0 so the first
        // entry's range starts at 0.
        LevelList.Clear();
        LevelWeight.Clear();
        for (int i = 0; i < 4; i++)
        {
            List<int> _idSubList = new List<int>();
            LevelList.Add(_idSubList);
            List<int> _idWeightList = new List<int>();
            _idWeightList.Add(0);
            LevelWeight.Add(_idWeightList);
        }

        for (int i = 0; i < mConfigList.Count; i++)
        {
            // Reset on each pass so a prize whose ItemID is missing from ItemConfigDic is skipped
            // instead of reusing the previous item.
            mItemConfig = null;
            if (ConfigData.Instance.ItemConfigDic.ContainsKey(mConfigList[i].ItemID))
            {
                mItemConfig = ConfigData.Instance.ItemConfigDic[mConfigList[i].ItemID];
            }
            if (mItemConfig == null)
            {
                Debug.LogError("mItemConfig is null.");
            }
            else if (mConfigList[i].LotteryLevel == 1)
            {
                LevelList[0].Add(mConfigList[i].LotteryID);
                List<int> _tempWeight = LevelWeight[0];
                // Appends a running total: ShowWeights 10 then 30 give [0, 10, 40].
                _tempWeight.Add(_tempWeight[_tempWeight.Count - 1] + mConfigList[i].ShowWeight);
            }
            else if (mConfigList[i].LotteryLevel == 2)
            {

                LevelList[1].Add(mConfigList[i].LotteryID);
                List<int> _tempWeight = LevelWeight[1];
                _tempWeight.Add(_tempWeight[_tempWeight.Count - 1] + mConfigList[i].ShowWeight);

            }
            else if (mConfigList[i].LotteryLevel == 3)
            {
                LevelList[2].Add(mConfigList[i].LotteryID);
                List<int> _tempWeight = LevelWeight[2];
                _tempWeight.Add(_tempWeight[_tempWeight.Count - 1] + mConfigList[i].ShowWeight);
            }
            else if (mConfigList[i].LotteryLevel == 4)
            {
                LevelList[3].Add(mConfigList[i].LotteryID);
                List<int> _tempWeight = LevelWeight[3];
                _tempWeight.Add(_tempWeight[_tempWeight.Count - 1] + mConfigList[i].ShowWeight);
            }
            else
            {
                // Levels outside 1 to 4 are logged and left out of every list.
                Debug.LogError("Lottery level wrong.");
            }
        }
    }


    #endregion GetAwardPoolList

    #region DrawLottery

    /// <summary>
    /// Picks the part of the pool a free draw may hit from the saved draw count, then draws by
    /// WinWeight over that part; the result is a pool index or -1.
    /// </summary>
    public int DrawLotteryFree(List<int> LotteryList)
    {
        List<int> subLotteryList;
        if (LotteryCounter < LotteryCountMiddleLimit)
        {
            subLotteryList = GetListByLevel(LotteryList, LotteryLevel.LowLevel);
        }
        else if (LotteryCounter >= LotteryCountMiddleLimit && LotteryCounter < LotteryCountHighLimit)
        {
            subLotteryList = GetListByLevel(LotteryList, LotteryLevel.MiddleHighLevel);
        }
        else
        {
            subLotteryList = LotteryList;
        }


        return DrawLottery(subLotteryList);
    }

    /// <summary>
    /// Keeps pool order and keeps entries whose LotteryLevel is at most the enum's integer value;
    /// mConfigDic must hold every ID in the list.
    /// </summary>
    private List<int> GetListByLevel(List<int> lotteryList, LotteryLevel level)
    {
        List<int> subListResult = new List<int>();
        for (int i = 0; i < lotteryList.Count; i++)
        {
            if (mConfigDic[lotteryList[i]].LotteryLevel <= (int)level)
            {
                subListResult.Add(lotteryList[i]);
            }
        }
        return subListResult;
    }

    /// <summary>
    /// Draws one entry of lotteryList by WinWeight and returns its position in LotteryIDList, not
    /// in lotteryList, so a filtered list still maps onto the full grid.
    /// </summary>
    public int DrawLottery(List<int> lotteryList)
    {
        int curWeight = 0;
        List<int> WeightRangeList = new List<int>();
        int resultIndex = -1;
        WeightRangeList.Add(0);
        int i;
        for (i = 0; i < lotteryList.Count; i++)
        {
            curWeight += mConfigDic[lotteryList[i]].WinWeight;
            WeightRangeList.Add(curWeight);
        }

        // Ranges are (previous, current], so the roll runs from 1 to the total. Example:
        // WinWeights 5 and 3 give [0, 5, 8]; a roll of 6 lies in (5, 8] and selects entry 1.
        int baseWeight = UnityEngine.Random.Range(1, curWeight + 1);
        for (int j = 0; j < lotteryList.Count; j++)
        {
            if (baseWeight > WeightRangeList[j] && baseWeight <= WeightRangeList[j + 1])
            {
                resultIndex = j;
                break;
            }
        }
        // Translates the index within lotteryList to the index of the same ID in the pool; if the
        // ID is not in the pool, the lotteryList index is kept.
        for (int k = 0; resultIndex != -1 && k < LotteryIDList.Count; k++)
        {
            if (LotteryIDList[k] == lotteryList[resultIndex])
            {
                resultIndex = k;
                break;
            }
        }
        if (resultIndex != -1)
        {
            UnityEngine.Debug.Log(" DrawLottery : resultIndex:" + resultIndex);
            // On success the index is kept for PurchaseBringAllAward and today's lottery is marked
            // used. LotteryCounter++ reads the saved count, adds one and saves GameData through
            // the setter.
            LastDrawLotteryIndex = resultIndex;
            GDM.getSaveAbleData<GameData>().bUseTodayLottery = true;
            LotteryCounter++;
            return resultIndex;
        }
        else
        {
            // An empty list or all-zero weights match no range and end here with -1, leaving the
            // counter and last index unchanged.
            UnityEngine.Debug.LogError(" DrawLottery : randomNum :" + baseWeight);
            return -1;
        }

    }

    public int GetLastDrawLotteryIndex()
    {
        return LastDrawLotteryIndex;
    }

    #endregion DrawLottery

    #region Purchase
    /// <summary>
    /// when OneLotteryBuyButton or OneLotteryTicketButton was clicked
    /// </summary>
    public void PurchaseOneTicket()
    {
        // Passing true makes the confirmation choice come from the server's buttonConfirm flag;
        // the click is tracked even when the product ID is missing from the table.
        PurchaseTicket(OneLotteryProductID, true);
        DsTrack.Click(DlogSceneName.Lottery, DlogButtonName.Buy1Ticket, string.Empty);
    }
    /// <summary>
    /// when ThreeLotteryBuyButton or ThreeLotteryTicketButton was clicked
    /// </summary>
    public void PurchaseThreeTicket()
    {
        PurchaseTicket(ThreeLotteryProductID, false);
        DsTrack.Click(DlogSceneName.Lottery, DlogButtonName.Buy3Ticket, string.Empty);
    }

    /// <summary>
    /// Does nothing when iCostId is not in ProductInfoConfigDic. The money flow is logged before
    /// the purchase result is known. Items and the UPDATE_TICKET_NUM event, which refreshes
    /// LotteryPage's ticket label, come only from the success callback.
    /// </summary>
    private void PurchaseTicket(int iCostId, bool bIsTicketButton)
    {
        Cfg_ProductInfoConfig kProductConfig = null;

        if (ConfigData.Instance.ProductInfoConfigDic.TryGetValue(iCostId, out kProductConfig))
        {
            Action<bool> purchaseSuccess = (obj) =>
            {
                if (obj)
                {
                    PlayerItemManager.AddItemsByProductInfo(kProductConfig, FlowReason.BuyTicket, true);
                    EventDispatcher.GameWorld.DispatchEvent("UPDATE_TICKET_NUM");
                    if (iCostId == OneLotteryProductID)
                    {
                        DsTrack.Click(DlogSceneName.Lottery, DlogButtonName.Buy1TicketSuccess, string.Empty);
                    }
                    else if (iCostId == ThreeLotteryProductID)
                    {
                        DsTrack.Click(DlogSceneName.Lottery, DlogButtonName.Buy3TicketSucceess, string.Empty);
                    }
                }
            };
            DsTrack.MyMoneyFlow(0, -Mathf.CeilToInt(kProductConfig.CostPrice), FlowReason.BuyTicket, 99);
            bool b_ConfirmBuy = bIsTicketButton ? LotteryMgr.b_buttonConfirm : SecondComfirmMgr.ShouldShowConfirmDialogByType(SecondConfirmType.EOthers);
            PurchaseUtil.PurchaseProduct(kProductConfig, purchaseSuccess, string.Empty, COMMERCIAL_BUY_SCENE.DrawLottery, b_ConfirmBuy, false, false);
        }
    }


    /// <summary>
    /// Sells the rest of the current pool. On a successful purchase it grants every pool entry
    /// except the last drawn one, after swapping owned pets and characters for diamonds, and passes
    /// the granted list to finishCallBack. Nothing is granted unless the pool holds exactly 8 IDs;
    /// with no draw yet (index -1) all 8 are granted.
    /// </summary>
    public void PurchaseBringAllAward(Action<bool, List<KeyValuePair<int, int>>> finishCallBack = null)
    {
        const int iCostId = BringAllAwardProductID;
        Cfg_ProductInfoConfig kProductConfig = null;
        Cfg_LotteryConfig tLotteryConfig = null;
        List<KeyValuePair<int, int>> resultList = null;
        if (ConfigData.Instance.ProductInfoConfigDic.TryGetValue(iCostId, out kProductConfig))
        {
            Action<bool> purchaseSuccess = (obj) =>
            {
                if (obj)
                {
                    if (LotteryIDList.Count == 8)
                    {
                        List<KeyValuePair<int, int>> _ITEM_NUM_List = new List<KeyValuePair<int, int>>();
                        // 全给的逻辑
                        for (int i = 0; i < LotteryIDList.Count; i++)
                        {
                            // Skips the prize already won by the last draw, so a drawn pool yields
                            // 7 entries.
                            if (i != GetLastDrawLotteryIndex())
                            {
                                tLotteryConfig = null;
                                if (mConfigDic.ContainsKey(LotteryIDList[i]))
                                {
                                    tLotteryConfig = mConfigDic[LotteryIDList[i]];
                                }

                                if (tLotteryConfig != null)
                                {
                                    _ITEM_NUM_List.Add(new KeyValuePair<int, int>(tLotteryConfig.ItemID, tLotteryConfig.ItemNum));
                                }
                                else
                                {
                                    Debug.LogError("tLotteryConfig == null ,LotteryIDList[i] :" + LotteryIDList[i]);
                                }
                            }
                        }
                        resultList = ReplaceHaveItemToDiamond(_ITEM_NUM_List);

                        for (int j = 0; j < resultList.Count; j++)
                        {
                            // Key -1 marks a diamond replacement, and its value is the diamond
                            // count from ReplaceHaveItemToDiamond.
                            if (resultList[j].Key == -1)
                                PlayerItemManager.AddItem(PlayerItemManager.GetItemConfigByItemType(PLAYER_ITEM_TYPE.Diamond), resultList[j].Value, FlowReason.UnKnow, null);
                            else
                                PlayerItemManager.AddItem(resultList[j].Key, resultList[j].Value, FlowReason.UnKnow, null);
                        }
                        // finishCallBack runs only on success; a failed purchase or a pool of the
                        // wrong size only logs.
                        if (finishCallBack != null)
                        {
                            finishCallBack(true, resultList);
                        }
                    }
                    else
                    {
                        Debug.LogError("LotteryIDList.Count != 8 ");
                    }
                }
                else
                {
                    Debug.LogError("Fail to purchase all bring product.");
                }
            };

            // log 173  计费
            DsTrack.MyMoneyFlow(0, -Mathf.CeilToInt(kProductConfig.CostPrice), FlowReason.LotteryBringAllAward, 99);

            // 需要根据条件判断二次确认弹窗是否需要
            PurchaseUtil.PurchaseProduct(kProductConfig, purchaseSuccess, string.Empty, COMMERCIAL_BUY_SCENE.DrawLottery
                                                                    , SecondComfirmMgr.ShouldShowConfirmDialogByType(SecondConfirmType.EOthers), false, false);
        }
    }
    /// <summary>
    /// Maps each entry back to its pool position to read ReplaceDiamondNum, shifting entries at or
    /// after the skipped last-draw index by one. Example: with lastIndex 2, entries 0 and 1 map to
    /// pool 0 and 1, entry 2 to pool 3 and entry 6 to pool 7.
    /// </summary>
    private List<KeyValuePair<int, int>> ReplaceHaveItemToDiamond(List<KeyValuePair<int, int>> mList)
    {
        List<KeyValuePair<int, int>> resultList = new List<KeyValuePair<int, int>>();
        int lastIndex = GetLastDrawLotteryIndex();
        for (int i = 0; i < mList.Count; i++)
        {
            int lotteryIndex = (lastIndex >= 0 && i >= lastIndex) ? i + 1 : i;
            Cfg_LotteryConfig cfg_Lottery = lotteryIndex < LotteryIDList.Count && mConfigDic.ContainsKey(LotteryIDList[lotteryIndex]) ? mConfigDic[LotteryIDList[lotteryIndex]] : null;
            Cfg_ItemConfig tempItemConfig = PlayerItemManager.getItemConfigById(mList[i].Key);
            // Entries whose item config is missing are logged and dropped, so the result can be
            // shorter than mList. Unlocked pets and characters become (-1, diamonds); every other
            // entry passes through unchanged.
            if (tempItemConfig != null)
            {
                if (tempItemConfig.ItemType == PLAYER_ITEM_TYPE.Pet && PetUtil.IsPetUnLocked(tempItemConfig.ItemValue))
                {
                    resultList.Add(new KeyValuePair<int, int>(-1, cfg_Lottery.ReplaceDiamondNum));
                }
                else if (tempItemConfig.ItemType == PLAYER_ITEM_TYPE.Character && CharacterUtil.IsCharacterUnLocked(tempItemConfig.ItemValue))
                {
                    resultList.Add(new KeyValuePair<int, int>(-1, cfg_Lottery.ReplaceDiamondNum));
                }
                else
                {
                    resultList.Add(mList[i]);
                }
            }
            else
            {
                Debug.LogError("mItemData == null,mList[i].Key:" + mList[i].Key);
            }
        }
        return resultList;
    }



    #endregion Purchase

    #region UploadTicketNum
    /// <summary>
    /// Posts the ticket count and stores act to run only when the server answers ret 0. No request
    /// is sent when cheat software is detected or no player ID is known, and act is then never
    /// called.
    /// </summary>
    public void UploadTicketNum(int ticketNum, Action act)
    {
        if (SkyNet.hasCheatedSoftware())
        {
            return;
        }

        string pid = SkyNetSDKController.PlayerId;
        if (string.IsNullOrEmpty(pid))
        {
            Debug.LogError("you got no playerId , cannot request rank list..");
            return;
        }
        Hashtable request = new Hashtable();
        request.Add("ticketNum", ticketNum);
        mOnUploadTicketComplete = act;
        DatacontrollerMgr.ShareInstance.PostMessage(drawReward_Url, UploadTicketBack, request);
    }

    // this is an async call back
    private void UploadTicketBack(Hashtable ht)
    {
        // On a non-zero ret the server's msg is shown in a dialog and the stored callback is not
        // run.
        int ret = int.Parse(ht["ret"].ToString());
        int error_code = int.Parse(ht["error_code"].ToString());
        string msg = ht["msg"].ToString();
        if (ret == 0)
        {
            if (mOnUploadTicketComplete != null)
            {
                mOnUploadTicketComplete();
            }
        }
        else
        {
            DialogPage.Show(DialogState.Yes, msg, "提示", null, "确定", "取消", false);
        }
    }
    #endregion
    
    /// <summary>
    /// Grants the prize at pool position index. An unlocked pet or character becomes
    /// ReplaceDiamondNum diamonds, added under the Diamond item's ID, and itemResult records (-1,
    /// count); otherwise the item itself is added and recorded. Every failure path falls through to
    /// itemResult (0, 0).
    /// </summary>
    public void AddOneAward(int index)
    {
        List<int> tLotteryIDList = GetAwardPoolList();

        Cfg_LotteryConfig mLotConfig = null;

        if (index >= 0 && index < tLotteryIDList.Count)
        {
            if (ConfigData.Instance.LotteryConfigDic.ContainsKey(tLotteryIDList[index]))
            {
                mLotConfig = ConfigData.Instance.LotteryConfigDic[tLotteryIDList[index]];

                if (mLotConfig != null)
                {
                    Cfg_ItemConfig tItemConfig = ConfigData.Instance.ItemConfigDic.ContainsKey(mLotConfig.ItemID) ? ConfigData.Instance.ItemConfigDic[mLotConfig.ItemID] : null;
                    if (tItemConfig != null)
                    {
                        int itemID = mLotConfig.ItemID;
                        int itemNum = mLotConfig.ItemNum;
                        // if has pet or character, transfer to diamond.
                        if (tItemConfig.ItemType == PLAYER_ITEM_TYPE.Pet && PetUtil.IsPetUnLocked(tItemConfig.ItemValue))
                        {
                            itemID = -1;
                            itemNum = mLotConfig.ReplaceDiamondNum;
                        }
                        else if (tItemConfig.ItemType == PLAYER_ITEM_TYPE.Character && CharacterUtil.IsCharacterUnLocked(tItemConfig.ItemValue))
                        {
                            itemID = -1;
                            itemNum = mLotConfig.ReplaceDiamondNum;
                        }

                        PlayerItemManager.AddItem(itemID == -1 ? PlayerItemManager.GetItemConfigByItemType(PLAYER_ITEM_TYPE.Diamond).ID : itemID, itemNum, FlowReason.DrawLottery);
                        itemResult = new KeyValuePair<int, int>(itemID, itemNum);
                        return;
                    }
                    else
                    {
                        Debug.LogError("ItemConfig == null,Item ID = " + mLotConfig.ItemID);
                    }
                }
                else
                {
                    Debug.LogError("mLotConfig == null.");
                }
            }
        }
        else
        {
            Debug.LogError("LotteryAwardPopUp：index out of limit.");
        }
        itemResult = new KeyValuePair<int, int>(0, 0);
    }

    /// <summary>
    /// Returns -1 for any index outside the current pool.
    /// </summary>
    public int GetLotteryID(int index)
    {
        if (LotteryIDList.Count > index && index >= 0)
        {
            return LotteryIDList[index];
        }
        return -1;
    }
}
