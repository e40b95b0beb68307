/*
 * Main player save: install day, audio switches, mail and contact strings, daily share and lottery
 * flags, title flags and currency counts. Currencies and the two super-item multipliers live in
 * VarInt fields marked XmlIgnore and are reached through int properties, and most setters dispatch
 * UPDATE_ITEM. The multipliers are rebuilt by UpdateSuperItem from OwnSuperItemList and the item
 * config. OnLoadFinish syncs audio from SkyNet on operator builds, seeds title flags, resets the
 * daily share flag, records the install day when unset, and recomputes the multipliers.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;


[System.Serializable]
public class GameData : SaveAble
{
    /// <summary>
    /// Whole days from DateTime.MinValue to the first load; 0 means not yet recorded (see
    /// OnLoadFinish).
    /// </summary>
    public int TheDayInstallApp;

	//已同步微信数据
	public bool isSynedWeChart = false;
    public string m_strLocalPlayerId;
    public string m_strLocalPayType;

    //以防微信服务器宕机，本地同时记录最高分
    public int m_dHistoryHighestScore = 0;

	//刷新检测时间
	public Int64 NextDayTimeStamp=0;

	//重命名
	public bool bIsRename = false;

    // 显示游戏结束界面
    public int m_dShowGameResultCount = 0;

    // 道具
    [XmlIgnore]
    public VarInt goldNum = new VarInt(5500);
    /// <summary>
    /// A new save starts with 5500 gold, 35 diamonds, 1 revive gem, 3 missiles and no crystals or
    /// tickets.
    /// </summary>
    [XmlIgnore]
    public VarInt diamondNum = new VarInt(35);
    [XmlIgnore]
    public VarInt reviveGemNum = new VarInt(1);
    [XmlIgnore]
    public VarInt missileNum = new VarInt(3);
    [XmlIgnore]
    public VarInt crystalNum = new VarInt(0);
    [XmlIgnore]
    public VarInt ticketNum = new VarInt(0);

    // 个人道具信息
    public bool isOpenBackgroundMusic = true;
    public bool isOpenGameEffectsMusic = true;

    // 物品信息
    public List<int> OwnSuperItemList = new List<int>();

    /// <summary>
    /// Totals derived from owned super items; only UpdateSuperItem writes them.
    /// </summary>
    [XmlIgnore]
    private VarInt itemSocreMulti = new VarInt(0);
    [XmlIgnore]
    private VarInt itemGoldMulti = new VarInt(0);

    public bool bHaveTripleCoin;

    public bool bHaveRebornPrivilege;

    public bool bHaveDoubleCoin;

    public bool bHaveSeenLuckyStarPage;

    // 今天用过分享获得抽奖券
    public bool bUseTodayShare;
    public long LastShareUpdateTime;

    public int LotteryCount;
    public long LastLotteryUpdateTime;
    public bool bUseTodayLottery = true;
    // 微信备份数据信息
    public string WeChatInfoJsonStr = string.Empty;

    // 邮件信息
    public string m_strMailName = string.Empty;
    public string m_strMailPhone = string.Empty;
    public string m_strMailAdress = string.Empty;
    public string m_strLocalNickName = string.Empty;
    public List<int> m_CanGetPrizeFromBox = new List<int>();

    public int ChargeNum = 0;

    public List<int> m_HasSeenMailIdList = new List<int>();

    /// <summary>
    /// Title ID to flag; CheckLocalChengHaoData adds false for configured IDs not yet present.
    /// </summary>
    public SerializableDictionary<int, bool> m_ChengHaoDataDic = new SerializableDictionary<int, bool>();
    public string SavedPhoneNumber = string.Empty;

    // 道具数量
    public int GoldNum
    {
        get { return goldNum.Value; }
        set
        {
            goldNum.Value = value;
            EventDispatcher.GameWorld.DispatchEvent("UPDATE_ITEM");
        }
    }
    /// <summary>
    /// A negative value is logged and dropped, so the old count stays. For example, setting 10 - 20
    /// keeps the previous total. GoldNum, ReviveGemNum and MissileNum have no such check.
    /// </summary>
    public int DiamondNum
    {
        get { return diamondNum.Value; }
        set
        {
            if (value < 0)
            {
                UnityEngine.Debug.LogError("钻石负数");
                return;
            }
            diamondNum.Value = value;
            EventDispatcher.GameWorld.DispatchEvent("UPDATE_ITEM");
        }
    }
    public int ReviveGemNum
    {
        get { return reviveGemNum.Value; }
        set
        {
            reviveGemNum.Value = value;
            EventDispatcher.GameWorld.DispatchEvent("UPDATE_ITEM");
        }
    }
    public int MissileNum
    {
        get { return missileNum.Value; }
        set
        {
            missileNum.Value = value;
            EventDispatcher.GameWorld.DispatchEvent("UPDATE_ITEM");
        }
    }
    /// <summary>
    /// Same negative guard as DiamondNum, but neither this nor TicketNum dispatches UPDATE_ITEM.
    /// </summary>
    public int CrystalNum
    {
        get { return crystalNum.Value; }
        set 
        {
            if (value < 0)
            {
                UnityEngine.Debug.LogError("水晶负数");
                return;
            }
            crystalNum.Value = value;
        }
    }
    public int TicketNum
    {
        get { return ticketNum.Value; }
        set
        {
            if (value < 0)
            {
                UnityEngine.Debug.LogError("抽奖券负数");
                return;
            }
            ticketNum.Value = value;
        }
    }

    // 超级道具数量
    [XmlIgnore]
    public int ItemSocreMulti
    {
        get
        {
            return itemSocreMulti.Value;
        }
    }

    [XmlIgnore]
    public int ItemGoldMulti
    {
        get
        {
            return itemGoldMulti.Value;
        }
    }

    /// <summary>
    /// A duplicate ID is not added again, yet the multipliers are still recomputed on every call.
    /// </summary>
    public void AddSuperItem(int itemID)
    {
        if (!OwnSuperItemList.Contains(itemID))
        {
            OwnSuperItemList.Add(itemID);
        }

        UpdateSuperItem();
    }

    /// <summary>
    /// Rebuilds both totals from zero by adding each owned item's ItemValue according to its type.
    /// IDs missing from ItemConfigDic and other item types add nothing. For example, owning score
    /// items worth 2 and 3 gives ItemSocreMulti 5.
    /// </summary>
    public void UpdateSuperItem()
    {
        itemSocreMulti.Value = 0;
        itemGoldMulti.Value = 0;

        for (int i = 0; i < OwnSuperItemList.Count; i++)
        {
            Cfg_ItemConfig itemconfig = null;
            if (ConfigData.Instance.ItemConfigDic.TryGetValue(OwnSuperItemList[i], out itemconfig))
            {
                switch ((PLAYER_ITEM_TYPE)itemconfig.ItemType)
                {
                    case PLAYER_ITEM_TYPE.SuperItemScoreMulti:
                        itemSocreMulti.Value += itemconfig.ItemValue;
                        break;
                    case PLAYER_ITEM_TYPE.SuperItemGoldMulti:
                        itemGoldMulti.Value += itemconfig.ItemValue;
                        break;
                }
            }
        }
        // Sent after every rebuild, even when the totals did not change.
        EventDispatcher.GameWorld.DispatchEvent("UPDATE_MAIN_SCORE_MULTIPLYPOINT");
    }

    /// <summary>
    /// If the first load stored day N, a call on day N+3 returns 3. Both sides use local
    /// DateTime.Now.
    /// </summary>
    public int GetTimeWithInstallApp()
    {
        return (int)(DateTime.Now - DateTime.MinValue).TotalDays - TheDayInstallApp;
    }

    /// <summary>
    /// Only adds missing IDs as false. Existing flags, and entries whose IDs are no longer in
    /// config, are kept.
    /// </summary>
    public void CheckLocalChengHaoData()
    {
        for (int i = 0; i < ConfigData.Instance.ChengHaoConfigList.Count; i++)
        {
            Cfg_ChengHaoConfig data = ConfigData.Instance.ChengHaoConfigList[i];
            if (!m_ChengHaoDataDic.ContainsKey(data.ID))
            {
                m_ChengHaoDataDic.Add(data.ID, false);
            }
        }
    }

    public override void OnLoadFinish()
    {
        base.OnLoadFinish();
        // On operator builds, both audio switches take the same SkyNet value, replacing what was
        // saved.
        if (SkyNet.IsOperatorVersion())
        {
            //music
            isOpenBackgroundMusic = SkyNet.IsMusicEnable();
            isOpenGameEffectsMusic = SkyNet.IsMusicEnable();
        }

        CheckLocalChengHaoData();

        // update share data
        if (ServerTime.Instance.CurrentDateTime > TimeUtils.GetNoralTime(LastShareUpdateTime.ToString()).AddDays(1).Date)
        {
            // The reset happens only once server time passes the start of the day after the stored
            // stamp. A stamp from 15:00 on day D clears after 00:00 on D+1, and the stamp then
            // moves to now.
            bUseTodayShare = false;
            LastShareUpdateTime = ServerTime.Instance.CurrentTimeStamp;
        }

        // Written only while unset, so later loads keep the first day.
        if (TheDayInstallApp == 0)
        {
            TimeSpan timee = DateTime.Now - DateTime.MinValue;
            TheDayInstallApp = (int)timee.TotalDays;
        }
        // The multipliers are not loaded, so they are rebuilt here from OwnSuperItemList.
        UpdateSuperItem();
    }
}
