using System;
using System.Collections.Generic;

/// <summary>
/// The daily flash sale (秒杀). Its sessions are the shop rows of type MiaoShaGift in id order, one
/// a day, round and round: each row is bought through its product (CostId), whose reward is the
/// prize list, and keeps the crossed-out original price in BuyCurrencyValue. The session, its
/// stock left and the day it started are kept in ActivitySaveData.
/// </summary>
public class FlashSaleMgr
{
    /// <summary>
    /// Stock a session starts with; the pop-up's counter takes it down while it shows.
    /// </summary>
    private const int FLASH_SALE_COUNT = 500;
    /// <summary>
    /// Mean whole drop a second of FlashSaleCountLeft (1 to 8), which also runs down the stock
    /// while the pop-up is closed.
    /// </summary>
    private const int COUNT_DROP_PER_SECOND = 4;

    private static FlashSaleMgr s_kInstance;

    public static FlashSaleMgr Instance
    {
        get
        {
            if (s_kInstance == null)
            {
                s_kInstance = new FlashSaleMgr();
            }
            return s_kInstance;
        }
    }

    public int curSession;
    public int originPrice;
    public string flashButtonDesc = string.Empty;
    public List<KeyValuePair<int, int>> prizeList = new List<KeyValuePair<int, int>>();
    public int LeftCount;
    public int ProductId;
    /// <summary>
    /// Whether a tap on most of the pop-up buys; off unless set.
    /// </summary>
    public bool isOpenHotArea;
    /// <summary>
    /// Set once the player has tapped the sale icon this run.
    /// </summary>
    public bool isFirstClick;

    private ActivitySaveData SaveData
    {
        get { return GDM.getSaveAbleData<ActivitySaveData>(); }
    }

    /// <summary>
    /// Whole days of the server's local date, the day number of a session.
    /// </summary>
    private int Today
    {
        get { return (int)(ServerTime.Instance.CurrentDateTime.Date - DateTime.MinValue).TotalDays; }
    }

    public long NowTime
    {
        get { return ServerTime.Instance.CurrentTimeStamp; }
    }

    /// <summary>
    /// The MiaoShaGift shop rows in id order.
    /// </summary>
    private List<Cfg_ShopConfig> SessionList
    {
        get
        {
            List<Cfg_ShopConfig> kList = new List<Cfg_ShopConfig>();
            foreach (Cfg_ShopConfig kShop in ConfigData.Instance.ShopConfigDic.Values)
            {
                if (kShop.ShopType == SHOP_TYPE.MiaoShaGift)
                {
                    kList.Add(kShop);
                }
            }
            kList.Sort((a, b) => a.ID.CompareTo(b.ID));
            return kList;
        }
    }

    public bool Activitying
    {
        get { return SessionList.Count > 0; }
    }

    public bool IsNewDay
    {
        get { return Today != SaveData.LastTotalDayOpenFlashSale; }
    }

    /// <summary>
    /// True on a new day, or when the saved session's shop row is no longer the one of its
    /// session.
    /// </summary>
    public bool IsNewFlashSaleId
    {
        get
        {
            Cfg_ShopConfig kShop = GetSessionShop(SaveData.curFlashSaleSession);
            return IsNewDay || kShop == null || kShop.ID != SaveData.FlashSaleActivityId;
        }
    }

    /// <summary>
    /// Starts the session of today: the next shop row after the saved one (the first on the first
    /// day), full stock, not bought yet; saves it and loads its display data.
    /// </summary>
    public void GenerateUIData()
    {
        List<Cfg_ShopConfig> kSessions = SessionList;
        if (kSessions.Count == 0)
        {
            return;
        }
        ActivitySaveData kSave = SaveData;
        if (IsNewDay)
        {
            kSave.curFlashSaleSession = kSave.curFlashSaleSession % kSessions.Count + 1;
            kSave.LastTotalDayOpenFlashSale = Today;
        }
        else if (kSave.curFlashSaleSession < 1 || kSave.curFlashSaleSession > kSessions.Count)
        {
            kSave.curFlashSaleSession = 1;
        }
        Cfg_ShopConfig kShop = kSessions[kSave.curFlashSaleSession - 1];
        kSave.FlashSaleActivityId = kShop.ID;
        kSave.originPrice = kShop.BuyCurrencyValue;
        kSave.leftflashSaleCount = FLASH_SALE_COUNT;
        kSave.lastServerTime = NowTime;
        kSave.isBuyFlashSale = false;
        kSave.Save();
        LoadData();
    }

    /// <summary>
    /// Reads the saved session into the display values. The stock left is the saved count run
    /// down by the time since the pop-up last closed.
    /// </summary>
    public void LoadData()
    {
        ActivitySaveData kSave = SaveData;
        curSession = kSave.curFlashSaleSession;
        originPrice = kSave.originPrice;
        long lElapsed = Math.Max(0L, NowTime - kSave.lastServerTime);
        LeftCount = (int)Math.Max(0L, kSave.leftflashSaleCount - lElapsed * COUNT_DROP_PER_SECOND);

        prizeList = new List<KeyValuePair<int, int>>();
        Cfg_ShopConfig kShop = GetSessionShop(curSession);
        if (kShop == null)
        {
            return;
        }
        ProductId = kShop.CostId;
        Cfg_ProductInfoConfig kProduct = Cfg_ProductInfoConfig.GetProductInfoById(ProductId);
        if (kProduct != null)
        {
            prizeList = PlayerItemManager.GetItemsListByRewardId(kProduct.RewardId);
            string strButton = PriceDisplayMgr.GetProductButtonContent(ProductId);
            flashButtonDesc = string.IsNullOrEmpty(strButton) ? kProduct.CostPrice + "元抢购" : strButton;
        }
    }

    /// <summary>
    /// True when the prizes hold characters and the player has all of them.
    /// </summary>
    public bool isOwnAllGiftCharacter()
    {
        return OwnsAllPrizesOfType(PLAYER_ITEM_TYPE.Character);
    }

    /// <summary>
    /// True when the prizes hold pets and the player has all of them.
    /// </summary>
    public bool isOwnAllGiftPet()
    {
        return OwnsAllPrizesOfType(PLAYER_ITEM_TYPE.Pet);
    }

    private bool OwnsAllPrizesOfType(PLAYER_ITEM_TYPE eType)
    {
        if (prizeList.Count == 0)
        {
            LoadData();
        }
        bool bAny = false;
        for (int i = 0; i < prizeList.Count; i++)
        {
            Cfg_ItemConfig kItem = Cfg_ItemConfig.GetItemConfigById(prizeList[i].Key);
            if (kItem == null || kItem.ItemType != eType)
            {
                continue;
            }
            bAny = true;
            bool bOwned = eType == PLAYER_ITEM_TYPE.Character ? CharacterUtil.IsCharacterUnLocked(kItem.ItemValue) : PetUtil.IsPetUnLocked(kItem.ItemValue);
            if (!bOwned)
            {
                return false;
            }
        }
        return bAny;
    }

    private Cfg_ShopConfig GetSessionShop(int iSession)
    {
        List<Cfg_ShopConfig> kSessions = SessionList;
        if (iSession < 1 || iSession > kSessions.Count)
        {
            return null;
        }
        return kSessions[iSession - 1];
    }
}
