/*
 * Loads gift pack definitions and per-page popup rules from the server, then decides which pack to
 * show on a page or in a banner. Init starts a two-step request chain. The pack list reply fills
 * giftBagServerList and giftBagServerDic, keyed by productID. Only if that reply succeeds are the
 * popup rules requested; they become one GiftBagPopUpCfg per page or window name and set the
 * background style m_standard. The popup and banner methods match a page name against those
 * entries and reach server packs from shop configs through CostId. They skip packs that are
 * already bought or whose images are not ready, and PopUpTimesDic keeps each page's rotation
 * index.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GiftBagMgr
{
	/// <summary>
	/// Both requests go through DatacontrollerMgr. The second is sent only after the first returns
	/// error code "0".
	/// </summary>
	private const string READ_GIFT_CONFIG_URL = "game/readGiftConfig";
	private const string GET_GIFT_POP_CONF_URL = "game/getGiftPopConf";
	
	//礼包图标
	private const string GIFT_BAG_ICON_PNG = "PackageTexture/Gift_bag_box.png";
	/// <summary>
	/// Pixel sizes given to the preloader and the image cache. Each image is read back at the size
	/// it was preloaded with, for example backgrounds at 640x900.
	/// </summary>
	public const int BACKGROUND_IMAGE_WIDTH = 640;
	public const int BACKGROUND_IMAGE_HEIGHT = 900;
	public const int BUTTON_IMAGE_WIDTH = 146;
	public const int BUTTON_IMAGE_HEIGHT = 146;
	public const int BANNER_IMAGE_WIDTH = 591;
	public const int BANNER_IMAGE_HEIGHT = 237;
	public const int RESULT_GIFT_ICON_WIDTH = 128;
	public const int RESULT_GIFT_ICON_HEIGHT = 128;

	
	/// <summary>
	/// Created by Instance on first access. The getter has no locking.
	/// </summary>
	private static GiftBagMgr _instance;
	
	/// <summary>
	/// One entry per page or window name from the popup rules reply. Entries are only appended,
	/// never cleared, and every lookup searches front to back, so the first entry for a name wins.
	/// </summary>
	private List<GiftBagPopUpCfg> GiftBagPopUpConfigList = new List<GiftBagPopUpCfg>();
	/// <summary>
	/// Maps a page name to the list index of the pack last chosen by an Order or Poll rotation.
	/// CalculatePopGiftBag reads it with the indexer, so callers add the key with 0 first.
	/// </summary>
	private Dictionary<string,int> PopUpTimesDic = new Dictionary<string,int>(); //弹出列表
	
	/// <summary>
	/// The list and the dictionary hold the same pack objects. The dictionary rejects productID 0
	/// and duplicate IDs, and shop configs reach it through their CostId.
	/// </summary>
	private List<GiftBagServerConfig> giftBagServerList = new List<GiftBagServerConfig>();			//服务器发来的礼包列表
	private Dictionary<int, GiftBagServerConfig> giftBagServerDic = new Dictionary<int, GiftBagServerConfig>();	//服务器发来的礼包列表

	//背景图风格
	public static int m_standard = 1;

	public static GiftBagMgr Instance
	{
		get {
			if(_instance == null)
			{
				_instance = new GiftBagMgr();
			}

			return _instance;
		}
	}

    /// <summary>
    /// Reads the shared gift box icon from the local image cache at 128x128, the size
    /// InitGiftBagServerConfig preloads it with.
    /// </summary>
    public UnityEngine.Texture2D resultGiftBagIcon
    {
        get{
            return ImageCacheMgr.getImageFromLocal(GlobalConfig.SERVER_RESOURCE_URL + GIFT_BAG_ICON_PNG, RESULT_GIFT_ICON_WIDTH, RESULT_GIFT_ICON_HEIGHT);
        }
    }

	/// <summary>
	/// 初始化
	/// </summary>
	public void Init()
	{
		// Recreates only the collections that are null and keeps existing contents before the
		// server request starts.
		if(GiftBagPopUpConfigList == null)
			GiftBagPopUpConfigList = new List<GiftBagPopUpCfg>();
		if(PopUpTimesDic == null)
			PopUpTimesDic = new Dictionary<string,int>();
		if(giftBagServerList == null)
			giftBagServerList = new List<GiftBagServerConfig>();
		if(giftBagServerDic == null)
			giftBagServerDic = new Dictionary<int, GiftBagServerConfig>();

		InitGiftBagServerConfig();		
	}
	
	//初始化服务器读取的礼包配置
	private void InitGiftBagServerConfig()
	{
		//post获取服务器礼包信息
        Hashtable postData = new Hashtable();
        // Posts an empty request. DelegateGiftBagContain handles the reply and continues the
        // chain.
        DatacontrollerMgr.ShareInstance.PostMessage(READ_GIFT_CONFIG_URL, this.DelegateGiftBagContain, postData, false, 12f);

        //预加载包裹图片
        ImagePreLoader.Instance.CheckImage(GlobalConfig.SERVER_RESOURCE_URL + GIFT_BAG_ICON_PNG, null, RESULT_GIFT_ICON_WIDTH,RESULT_GIFT_ICON_HEIGHT, true);
	}

	//服务器取回的数据
	private void DelegateGiftBagContain(Hashtable ht){
        // A null reply stops here, so no popup rules are requested and no images are preloaded.
        if (ht == null)
        {
            Debug.LogError("DelegateGiftBagContain : ht == null");
            return;
        }

        ServerTime.Instance.checkServerTime(ht["server_time"].ToString());

        MessageBase msg = new MessageBase(ht);

		// Only error code "0" parses packs and requests the popup rules. Any other code logs, and
		// the pack list stays as it was.
		if(msg.error_code == "0")
		{
			JSONReader jr = new JSONReader();//json解释类

			ArrayList list = (ArrayList)ht["data"];

			for(int i=0;i<list.Count;i++) {

				System.Collections.Hashtable paramHashTable = (System.Collections.Hashtable) list[i];
				GiftBagServerConfig giftServerConfig = jr.GetObjectFromHashtableWithType(paramHashTable, typeof(GiftBagServerConfig)) as GiftBagServerConfig;

				// Skips entries that fail to convert, have productID 0, or repeat a stored ID. A
				// repeated reply therefore adds nothing for IDs already known.
				if(giftServerConfig !=null && giftServerConfig.productID != 0 && !giftBagServerDic.ContainsKey(giftServerConfig.productID)){
					giftBagServerDic.Add(giftServerConfig.productID,giftServerConfig);
					giftBagServerList.Add(giftServerConfig);
				}
			}

			//获取服务器弹出规则。
			Hashtable postData = new Hashtable();
			// Sent after the pack list is filled, so DelegateGiftBagPush can preload backgrounds
			// for every stored pack.
			DatacontrollerMgr.ShareInstance.PostMessage (GET_GIFT_POP_CONF_URL, this.DelegateGiftBagPush, postData, false, 12f);
		}
		else
		{
			Debug.LogError("Error getting config : game/readGiftConfig with errorcode: "+msg.error_code);
		}
		
		//预加载图片
		for (int i=0;i<giftBagServerList.Count;i++)
		{
			// This preload runs whatever the error code was, over the packs stored so far, and
			// skips empty URLs. Backgrounds wait until DelegateGiftBagPush knows m_standard.
			if(!string.IsNullOrEmpty(giftBagServerList[i].bannerUrl))
			{
				ImagePreLoader.Instance.CheckImage(GlobalConfig.SERVER_RESOURCE_URL+giftBagServerList[i].bannerUrl,null,BANNER_IMAGE_WIDTH,BANNER_IMAGE_HEIGHT);
			}
			if(!string.IsNullOrEmpty(giftBagServerList[i].buttonUrl))
			{
				ImagePreLoader.Instance.CheckImage(GlobalConfig.SERVER_RESOURCE_URL+giftBagServerList[i].buttonUrl,null,BUTTON_IMAGE_WIDTH,BUTTON_IMAGE_HEIGHT);
			}
		}
	}
	
	/// <summary>
	/// Maps m_standard to the matching image field of the pack. Values 1 to 3 pick the full, medium
	/// and low image, and any other value falls back to the full one.
	/// </summary>
	public string GetBgImgUrl(GiftBagServerConfig gsc)
	{
		switch (m_standard) {
		case 1:
			return gsc.imgUrl;
			
		case 2:
			return gsc.imgUrlMedium;
			
		case 3:
			return gsc.imgUrlLow;

		// Style 4 uses the full image, the same as style 1.
		case 4:
			return gsc.imgUrl;

		default:
			return gsc.imgUrl;
		}
	}
	
	//接收所有的礼包弹出配置
	private void DelegateGiftBagPush(Hashtable ht){
        if (ht == null)
        {
            Debug.LogError("DelegateGiftBagPush : ht == null");
            return;
        }

        ServerTime.Instance.checkServerTime(ht["server_time"].ToString());

        MessageBase msg = new MessageBase(ht); 

		if(msg.error_code == "0")
		{
			JSONReader jr = new JSONReader();
			
			//获取弹窗界面列表
			Hashtable htData = (Hashtable)ht["data"];
			// A missing data or popArea table ends parsing before m_standard is set or any
			// background is preloaded.
			if(htData == null)
			{
				Debug.Log("Class GiftBagMgr : htData == null");
				return;
			}

			//获取弹窗类型。
			Hashtable htPopArea = (Hashtable)htData["popArea"];
			if(htPopArea == null)
			{
				Debug.Log("Class GiftBagMgr : htPopArea == null");
				return;
			}

			//来自各种Page的GiftBag
			string[] pageStrArray = System.Enum.GetNames(typeof(UIPage));
			// Only popArea keys equal to a UIPage or eGiftBagInWindows name are read. Any other
			// key is ignored.
			for (int i = 0; i < pageStrArray.Length ; i++)
			{
				string strPage = pageStrArray[i].ToString();

				//读取当前界面是否存在礼包弹出配置
				if(htPopArea.Contains(strPage))
				{
					Hashtable htPage = (Hashtable)htPopArea[strPage];
					if(htPage != null)
					{
						GiftBagPopUpCfg kGiftBagPopUpCfgGiftBagPopUpCfg = GetGiftBagPopUpCfgFromHashTable(jr,strPage,htPage);
						GiftBagPopUpConfigList.Add(kGiftBagPopUpCfgGiftBagPopUpCfg);
					}
					else
					{
						Debug.Log("Class GiftBagMgr : pageName(" + pageStrArray[i].ToString() + ")'s htPage == null");
					}
				}
			}
			
			//来自窗口的GiftBag
			string[] windowsStrArray = System.Enum.GetNames(typeof(eGiftBagInWindows));
			// Works like the page loop but for window names. A name found in both enums gives two
			// entries, and the page entry is added first, so lookups find it.
			for (int i = 0; i < windowsStrArray.Length ; i++)
			{
				string strPage = windowsStrArray[i].ToString();
				
				//读取当前界面是否存在礼包弹出配置
				if(htPopArea.Contains(strPage))
				{
					Hashtable htPage = (Hashtable)htPopArea[strPage];
					if(htPage != null)
					{
						GiftBagPopUpCfg kGiftBagPopUpCfgGiftBagPopUpCfg = GetGiftBagPopUpCfgFromHashTable(jr,strPage,htPage);
						GiftBagPopUpConfigList.Add(kGiftBagPopUpCfgGiftBagPopUpCfg);
					}
					else
					{
						Debug.Log("Class GiftBagMgr : pageName(" + windowsStrArray[i].ToString() + ")'s htPage == null");
					}
				}
			}

			// 设置背景图风格
			m_standard = int.Parse (htData ["standard"].ToString ());
			// Values outside 1 to 4 fall back to 1. For example, 7 becomes 1, and 3 stays 3, which
			// selects imgUrlLow in GetBgImgUrl.
			if (m_standard < 1 || m_standard > 4)
				m_standard = 1;
			
			// Backgrounds are preloaded only here, after the style is known, so GetBgImgUrl
			// returns the image field for that style.
			for (int i=0;i<giftBagServerList.Count;i++)
			{
				if(!string.IsNullOrEmpty(GetBgImgUrl(giftBagServerList[i])))
				{
					ImagePreLoader.Instance.CheckImage(GlobalConfig.SERVER_RESOURCE_URL+GetBgImgUrl(giftBagServerList[i]),null,BACKGROUND_IMAGE_WIDTH,BACKGROUND_IMAGE_HEIGHT);
				}
			}
		}
	}
	
	/// <summary>
	/// 解析HashTable获取GiftBagPopUpCfg
	/// </summary>
	/// <param name="htItem">htData里包含的htPageName</param>
	/// <returns></returns>
	private GiftBagPopUpCfg GetGiftBagPopUpCfgFromHashTable(JSONReader jr,string pageName,Hashtable htItem)
	{
		GiftBagPopUpCfg kGiftBagPopUpCfg = new GiftBagPopUpCfg();

		kGiftBagPopUpCfg.PageName = pageName;
		// popPro is compared with a roll of 0 to 99, and the page passes when the roll is at most
		// Rate. Rate 30 passes 31 of 100 rolls.
		kGiftBagPopUpCfg.Rate = int.Parse(htItem["popPro"].ToString());
		// popRule is cast to ePopupType without a range check. CalculatePopGiftBag logs values
		// that match no case.
		kGiftBagPopUpCfg.popupType = (ePopupType)int.Parse(htItem["popRule"].ToString());
		// Only the exact string "1" turns hotArea on.
		kGiftBagPopUpCfg.hotArea = htItem["hotArea"].ToString().Equals("1")?true:false;

		ArrayList htItemList = (ArrayList)htItem["itemList"];
		if(htItemList!=null)
		{
			// Each element is converted to a string and added to itemList. If the list is absent,
			// the method only logs and itemList stays as GiftBagPopUpCfg created it.
			ArrayList itemList = jr.GetArrayFromRawArrayWithType(htItemList,typeof(string));
			if(itemList != null && itemList.Count > 0)
			{
				for(int i=0;i<itemList.Count;i++)
				{
					kGiftBagPopUpCfg.itemList.Add((itemList[i].ToString()));
				}
			}
		}
		else
		{
			Debug.Log("Class GiftBagMgr : itemList == null,pageName = " + pageName);
		}
        return kGiftBagPopUpCfg;
	}
	
	//获得礼包配置
	public GiftBagServerConfig GetGiftBagServerConfigByID(int productID){
		
		// Returns null for any ID not stored, including 0, which is never stored.
		if(giftBagServerDic == null)
		{
			Debug.LogError("Class GiftBagMgr : giftBagServerList is null.");
			return null;
		}
		
		if(giftBagServerDic.ContainsKey(productID))
		{
			return giftBagServerDic[productID];
		}else{
			return null;
		}
		
	}

	//传入界面名枚举，返回Banner的sc数组
	public GiftBagServerConfig[] InitBanner(eGiftBagInWindows winEnum)
	{
		// Fills a three-slot array for the window. Slot j uses position j of each matching entry's
		// GiftBagConfigIDList, or shop ID 0 when the list is shorter, and stays null when the shop
		// config is missing or its CostId has no server pack.
		string winStr = winEnum.ToString();

		if(GiftBagPopUpConfigList == null || giftBagServerDic == null){
			Debug.LogError("GiftBagMgr.configList is null ");
			return null;
		}

		//初始化三个空位备用
		GiftBagServerConfig[] scArray = new GiftBagServerConfig[3];

		// In the operator version, returns the three null slots without reading any config.
		if (SkyNet.IsOperatorVersion())
			return scArray;

		//遍历界面GiftBag配置
		for(int i=0; i<GiftBagPopUpConfigList.Count; i++)
		{
			GiftBagPopUpCfg giftBagPopUpConfig = GiftBagPopUpConfigList[i];
			int interlaceCount = giftBagPopUpConfig.GiftBagConfigIDList.Count;

			if(winStr.Equals(GiftBagPopUpConfigList[i].PageName))
			{
				for (int j = 0; j < 3; j++) 
				{
					// With a list of two IDs, slot 2 looks up shop ID 0.
					int interLaceCnt = (j >= interlaceCount) ? 0 : (int)giftBagPopUpConfig.GiftBagConfigIDList[j];
					Cfg_ShopConfig kShopConfig = null;
					if (ConfigData.Instance.ShopConfigDic.TryGetValue (interLaceCnt, out kShopConfig))
					{
						Cfg_ProductInfoConfig productConfig = null;
						if(kShopConfig != null && giftBagServerDic.ContainsKey(kShopConfig.CostId))
						{
							if(CanBuyGiftBagByBanner(kShopConfig.ID))
							{
								// The button text is written into descr on the shared server pack
								// object. Every later reader of that pack from giftBagServerDic
								// sees the last text set here.
								string result = PriceDisplayMgr.GetProductButtonContent(kShopConfig.CostId);
								//价格为空的情况下，从服务器上取。
								if(string.IsNullOrEmpty(result))
								{
									ConfigData.Instance.ProductInfoConfigDic.TryGetValue(kShopConfig.CostId,out productConfig);
									// With no display price, the text is built from the local
									// product CostPrice plus a fixed purchase suffix.
									giftBagServerDic[kShopConfig.CostId].descr = productConfig.CostPrice.ToString() + "元购买";
								}
								else
								{
									giftBagServerDic[kShopConfig.CostId].descr = result;
								}
								//如果有月卡，则显示领取每日奖励，如果当天已领取，则显示已领取
								if(kShopConfig.ShopType == SHOP_TYPE.DiamondMember && GDM.getSaveAbleData<GiftBagSaveData>().AlreadyBuyGiftBagIDList.Contains(30034))   //30034 月卡
								{
									// Member slot 0 is checked here and slot 1 in the next branch,
									// the same indices GetMemberReward passes to
									// GetMemberRewardToday.
									giftBagServerDic[kShopConfig.CostId].descr = ((MemberManager.Instance.CanGetMemberRewardToday(0))?"领取每日奖励":"已领取");	
								}
								else if(kShopConfig.ShopType == SHOP_TYPE.GoldMember && GDM.getSaveAbleData<GiftBagSaveData>().AlreadyBuyGiftBagIDList.Contains(30035))   //30035 年卡
								{
									giftBagServerDic[kShopConfig.CostId].descr = ((MemberManager.Instance.CanGetMemberRewardToday(1))? "领取每日奖励":"已领取");	
								}
							} 
							else
							{
								//包裹已买
								giftBagServerDic[kShopConfig.CostId].descr = "已购买";			
							}
							// Also reached for bought packs, so a bought pack that cannot be
							// repeated still fills its slot with the bought label.
							scArray[j] = giftBagServerDic[kShopConfig.CostId];
						}
						else
						{
							// Logged when the pack's CostId has no server pack. The slot stays
							// null.
							Debug.LogError("CannotBuyGiftBagByBannerInShop : "+kShopConfig.ID);
						}
					}
				}
			}
		}

		return scArray;
	}

	//是否能购买Banner里的礼包
	public  bool CanBuyGiftBagByBanner(int shopID){
		Cfg_ShopConfig kShopConfig;
		ConfigData.Instance.ShopConfigDic.TryGetValue(shopID,out kShopConfig);
		
		// Starts as true, so an unknown shop ID counts as buyable. It turns false only for a
		// bought, non-repeatable pack, and GoldMember and DiamondMember types are reset to true.
		bool can = true;
		
		if(kShopConfig != null && GDM.getSaveAbleData<GiftBagSaveData>().AlreadyBuyGiftBagIDList.Contains(kShopConfig.ID) && !kShopConfig.bRepeat)
			can = false;
        if (kShopConfig != null)
        {
            if (kShopConfig.ShopType == SHOP_TYPE.GoldMember)
            {
                can = true;
            }
            else if (kShopConfig.ShopType == SHOP_TYPE.DiamondMember)
            {
                can = true;
            }
        }
		
		return can;
	}
	
	//直接购买
	public void BuyGiftBagByBanner(eGiftBagInWindows winEnum, int index){
		if(NewGuideSaveData.IsNewGame)
			return;
		
		if(GiftBagPopUpConfigList == null || PopUpTimesDic == null || giftBagServerList == null || giftBagServerDic == null){//若为空则不能弹出
			return;
		}
		// index selects banner slot 0 to 2, the same positions InitBanner fills.
		if(index >= 3 || index < 0)
		{
			return;
		}
		for(int i=0; i<GiftBagPopUpConfigList.Count; i++)
		{
			GiftBagPopUpCfg giftBagPopUpConfig = GiftBagPopUpConfigList[i];
			if(giftBagPopUpConfig.PageName.Equals(winEnum.ToString()))
			{
				// Rate 0 marks the entry as an instant buy button for the popup.
				bool isInstantBuyButton = (GiftBagPopUpConfigList[i].Rate == 0)?true:false; 
				
				// Indexes GiftBagConfigIDList directly, so the list must hold more than index
				// items.
				Cfg_ShopConfig cfgShop = Cfg_ShopConfig.GetShopConfigById((int)giftBagPopUpConfig.GiftBagConfigIDList[index]) ;
				if( cfgShop != null) 
				{
					if(!GDM.getSaveAbleData<GiftBagSaveData>().AlreadyBuyGiftBagIDList.Contains(cfgShop.ID) || cfgShop.bRepeat)
					{
						// A member who already owns the matching card claims the daily reward
						// instead of opening the purchase popup.
						if(GetMemberReward(cfgShop))
						{
							return;
						}
						//每个礼包都应该在购买完后出现新的界面，传入回调，购买完成后，会弹出新的界面。
						if(UIManager.Get<NewGiftBagPopUp>(UIPop.GiftBagPage).CanOpen(cfgShop,COMMERCIAL_BUY_SCENE.PagePush,GiftBagPopUpConfigList[i].hotArea,isInstantBuyButton, true))
						{
							// The popup is pushed only when CanOpen accepts the pack. In every
							// case the method returns after the first matching entry.
							UIManager.Pop(UIPop.GiftBagPage); 
						}
						return;
					}
				}
				// Reached when the shop config is missing, or when the pack is bought and cannot
				// be repeated.
				Debug.Log("Class GiftBagMgr : All GiftBags were already buy.");
				return;
			}
		}
	}
	
	//处理领取月卡、年卡免费奖励逻辑
	private bool GetMemberReward(Cfg_ShopConfig shopConfig)
	{
		//如果玩家是年卡或年卡玩家，且购图意图购买月卡和年卡中的一种，那么直接触发领取每日奖励
		if (shopConfig.ShopType == SHOP_TYPE.DiamondMember && GDM.getSaveAbleData<GiftBagSaveData>().AlreadyBuyGiftBagIDList.Contains(30034))
		{			
			// A true return tells BuyGiftBagByBanner that the reward claim handled the tap, so no
			// purchase popup opens.
			MemberManager.Instance.GetMemberRewardToday(0);
			UpgradeStatus();					
			return true;	
		}
		else if(shopConfig.ShopType == SHOP_TYPE.GoldMember && GDM.getSaveAbleData<GiftBagSaveData>().AlreadyBuyGiftBagIDList.Contains(30035))
		{
			MemberManager.Instance.GetMemberRewardToday(1);
			UpgradeStatus();
			return true;
		}
        return false;
	}
	
	
	//购买或领取逻辑完成后刷新界面
	private void UpgradeStatus()
	{
		// Event names are plain strings, and listeners must use the same text.
		EventDispatcher.GameWorld.DispatchEvent("UPDATE_ITEM");
		EventDispatcher.GameWorld.DispatchEvent("UPDATE_GIFT_SHOP");
	}
	
	
	//供PageLoad调用
	public void PopUpGiftPage(UIPage pageType, bool bCheckOperatorVersion, bool bCheckPopRate, COMMERCIAL_BUY_SCENE buyScene){
		// Both overloads pass the enum name, which has to equal a PageName read from popArea.
		PopUpGiftPage(pageType.ToString(),bCheckOperatorVersion,bCheckPopRate,buyScene);
	}
	public void PopUpGiftPage(eGiftBagInWindows pageType, bool bCheckOperatorVersion, bool bCheckPopRate, COMMERCIAL_BUY_SCENE buyScene){
		PopUpGiftPage(pageType.ToString(),bCheckOperatorVersion,bCheckPopRate,buyScene);
	}
	
	
	/// <param name="bCheckPopRate">判断是否弹出的时候使用,true : 判断是否弹出</param>
	public void PopUpGiftPage(string popStr, bool bCheckOperatorVersion, bool bCheckPopRate, COMMERCIAL_BUY_SCENE buyScene, Action giftCancelCallback = null)
	{
		// The gates run in order: the optional operator check, the guide state, then null
		// collections. None of them calls giftCancelCallback.
		if(bCheckOperatorVersion && SkyNet.IsOperatorVersion())
			return;
		
		if(NewGuideSaveData.IsNewGame || !NewGuideSaveData.HasExcutedBoxGuide)
			return;
		
		if(GiftBagPopUpConfigList == null || PopUpTimesDic == null || giftBagServerList == null || giftBagServerDic == null){//若为空则不能弹出
			return;
		}
		
		// One roll per call, shared by every entry checked.
		int rateNum = UnityEngine.Random.Range(0, 100);
		
		for(int i=0; i<GiftBagPopUpConfigList.Count; i++)
		{
			GiftBagPopUpCfg giftBagPopUpConfig = GiftBagPopUpConfigList[i];
			
			//如果该页面需要弹出
			if(popStr.Equals(giftBagPopUpConfig.PageName))
			{
				//hot area and probablity to 0show the buy button directly
				bool isInstantBuyButton = ((popStr != string.Empty) && (giftBagPopUpConfig.Rate == 0))?true:false;
				
				// For example, Rate 30 with a roll of 45 cancels, while a roll of 30 goes on. With
				// bCheckPopRate false the roll is ignored.
				if(bCheckPopRate && !isInstantBuyButton && rateNum > giftBagPopUpConfig.Rate)
				{
					// The callback runs at most once, on each path where no popup opens. If no
					// entry matches popStr, it is not called.
					if (giftCancelCallback != null)
					{
						giftCancelCallback();	
						giftCancelCallback = null;
					}					
					return;
				}
				
				//增加污点以避免访问越界
				if(!PopUpTimesDic.ContainsKey(giftBagPopUpConfig.PageName)){
					// Seeded with 0 because CalculatePopGiftBag reads the key with the indexer,
					// which throws for a missing key.
					PopUpTimesDic.Add(giftBagPopUpConfig.PageName,0);
				}
				
				// Advances this page's rotation index and does not require the button image.
				Cfg_ShopConfig calcGiftBag = CalculatePopGiftBag(giftBagPopUpConfig, false, true);
				if( calcGiftBag == null)
				{
					Debug.Log("Class GiftBagMgr : All GiftBags were already buy.");
					if (giftCancelCallback != null)
					{
						giftCancelCallback();	
						giftCancelCallback = null;
					}
					return;
				}
				
				// When the popup can open, the callback goes to CanOpen instead of being called
				// here.
				if(UIManager.Get<NewGiftBagPopUp>(UIPop.GiftBagPage).CanOpen(calcGiftBag,buyScene,GiftBagPopUpConfigList[i].hotArea,isInstantBuyButton, false, giftCancelCallback))
				{
					UIManager.Pop(UIPop.GiftBagPage); 
				}
				else
				{
					if (giftCancelCallback != null)
					{
						giftCancelCallback();	
						giftCancelCallback = null;
					}
				}
				return;
			}
		}
	}
	
	//供PageLoad调用
	public Cfg_ShopConfig ExistPopUpGiftPage(UIPage pageType){
		return ExistPopUpGiftPage(pageType.ToString());
	}
	public Cfg_ShopConfig ExistPopUpGiftPage(eGiftBagInWindows pageType){
		return ExistPopUpGiftPage(pageType.ToString());
	}

    /// <summary>
    /// Finds the pack a page would show without opening anything or moving the rotation. Repeated
    /// Order or Poll calls give the same pick until PopUpGiftPage moves the index.
    /// </summary>
    public Cfg_ShopConfig ExistPopUpGiftPage(string popStr)
    {
        if (NewGuideSaveData.IsNewGame || !NewGuideSaveData.HasExcutedBoxGuide)
            return null;

        if (GiftBagPopUpConfigList == null || PopUpTimesDic == null || giftBagServerList == null || giftBagServerDic == null)
        {
            return null;
        }
        
        int rateNum = UnityEngine.Random.Range(0, 100);
        for (int i = 0; i < GiftBagPopUpConfigList.Count; i++)
        {
            if (popStr.Equals(GiftBagPopUpConfigList[i].PageName))
            {
                // Unlike PopUpGiftPage, the roll applies even at Rate 0, which passes only when
                // the roll is 0.
                if (rateNum > GiftBagPopUpConfigList[i].Rate)
                    return null;

                //增加污点以避免访问越界
                if (!PopUpTimesDic.ContainsKey(GiftBagPopUpConfigList[i].PageName))
                {
                    PopUpTimesDic.Add(GiftBagPopUpConfigList[i].PageName, 0);
                }
                // Only the two main page package windows also need the button image ready.
                bool checkButton = popStr.Equals(eGiftBagInWindows.MainPagePackageA.ToString()) || popStr.Equals(eGiftBagInWindows.MainPagePackageB.ToString());
                Cfg_ShopConfig calcGiftBag = CalculatePopGiftBag(GiftBagPopUpConfigList[i], checkButton, false);
                return calcGiftBag;
            }
        }

        return null;
    }
	

	//计算弹出的具体礼包是哪一个
	private Cfg_ShopConfig CalculatePopGiftBag(GiftBagPopUpCfg kGiftBagPopUpCfg, bool bCheckButtonIcon = false, bool bExcuteAddIndex = false)
    {	
		// Returns null for a null config, an empty or missing ID list, and the Close type.
		if(kGiftBagPopUpCfg ==null ||kGiftBagPopUpCfg.GiftBagConfigIDList == null || kGiftBagPopUpCfg.GiftBagConfigIDList.Count == 0)
			return null;
		
		int listCount = kGiftBagPopUpCfg.GiftBagConfigIDList.Count;
		int checkCount = 0;
		Cfg_ShopConfig calcGiftBag = null;
		// Throws for a page not seeded in PopUpTimesDic; both callers seed it first.
		int addIndex = PopUpTimesDic[kGiftBagPopUpCfg.PageName];
		
		switch(kGiftBagPopUpCfg.popupType)
		{
			//没有弹窗
		case ePopupType.Close:		
			return null;
			//顺序
		case ePopupType.Order:
			// Order starts after the last shown index. With 3 IDs and stored index 2 it tries 0,
			// 1, 2 and then 0 again, because the loop runs listCount plus one times.
			int _index = (addIndex + 1) % listCount;
			
			while(checkCount <= listCount)
			{
				checkCount++;
				calcGiftBag = Cfg_ShopConfig.GetShopConfigById((int)kGiftBagPopUpCfg.GiftBagConfigIDList[_index]);
				if( calcGiftBag !=null && ShouldShow(calcGiftBag))
				{
					GiftBagServerConfig giftBagSC = GetGiftBagServerConfigByID(calcGiftBag.CostId);
					// A pack is skipped while its background texture is not ready, and also while
					// its button texture is not ready when bCheckButtonIcon is set.
					if(giftBagSC != null && giftBagSC.IsBackgroundTextureReady ) 
					{
						if(!bCheckButtonIcon || giftBagSC.IsButtonTextureReady)
						{
							if(bExcuteAddIndex && PopUpTimesDic.ContainsKey(kGiftBagPopUpCfg.PageName))
							{
								// Stores the chosen index only when bExcuteAddIndex is set, so
								// ExistPopUpGiftPage leaves the rotation as it was.
								PopUpTimesDic[kGiftBagPopUpCfg.PageName] = _index;
							}
							return calcGiftBag;
						}
					}
				}
				
				_index = (_index + 1) % listCount;
			}
			break;
			//轮询
		case ePopupType.Poll:
			// Poll starts at the last shown index itself, so the same pack repeats until it is
			// bought or not ready. With 3 IDs and stored index 2 it tries 2 first.
			int _Cnt = (addIndex) % listCount;
			
			while(checkCount <= listCount)
			{
				checkCount++;
				calcGiftBag = Cfg_ShopConfig.GetShopConfigById((int)kGiftBagPopUpCfg.GiftBagConfigIDList[_Cnt]);
				if( calcGiftBag !=null && ShouldShow(calcGiftBag))
				{
					GiftBagServerConfig giftBagSC = GetGiftBagServerConfigByID(calcGiftBag.CostId);
					if(giftBagSC != null && giftBagSC.IsBackgroundTextureReady ) 
					{
						if(!bCheckButtonIcon || giftBagSC.IsButtonTextureReady)
						{
							if(bExcuteAddIndex && PopUpTimesDic.ContainsKey(kGiftBagPopUpCfg.PageName))
							{
								PopUpTimesDic[kGiftBagPopUpCfg.PageName] = _Cnt;
							}
							return calcGiftBag;
						}
					}
				}
				
				_Cnt = (_Cnt + 1) % listCount;
			}
			break;
			//随机
		case ePopupType.Random:
			
			// Random collects every eligible pack and picks one, and it never writes the rotation
			// index.
			List<Cfg_ShopConfig> buyList = new List<Cfg_ShopConfig>();
			for (int i = 0; i < listCount; i ++)
			{
				calcGiftBag = Cfg_ShopConfig.GetShopConfigById((int)kGiftBagPopUpCfg.GiftBagConfigIDList[i]);
				if( calcGiftBag !=null && ShouldShow(calcGiftBag))
				{
					GiftBagServerConfig giftBagSC = GetGiftBagServerConfigByID(calcGiftBag.CostId);
					if(giftBagSC != null && giftBagSC.IsBackgroundTextureReady ) 
					{
						if(!bCheckButtonIcon || giftBagSC.IsButtonTextureReady)
						{
							buyList.Add(calcGiftBag);
						}
					}
				}
			}
			// The upper bound of an int Range is excluded, so 3 eligible packs give index 0 to 2.
			// With none eligible, null is returned.
			int calcIndx = UnityEngine.Random.Range(0, buyList.Count);
			if (buyList.Count > 0)
			{
				return buyList[calcIndx];
			}
			break;
			
		default:
			Debug.LogError("PopupType can't find.");
			break;
		}
		
		return null;
	}
	
	//获取服务器的礼包信息
	public GiftBagServerConfig GetGiftBagServerConfigByShopConfig(Cfg_ShopConfig kShopConfig){
		
		if(kShopConfig == null || giftBagServerDic == null)
		{
			return null;
		}
		
		GiftBagServerConfig calcValue = null;

		// Reaches the server pack through CostId, not through the shop ID.
		giftBagServerDic.TryGetValue(kShopConfig.CostId,out calcValue);
		
		return calcValue;
	}
	
	//获取礼包图片
	public Texture2D GetGiftBagTexture(Cfg_ShopConfig shopConfig, int bgOrButton = 0)
	{
		GiftBagServerConfig giftBagSC = GetGiftBagServerConfigByShopConfig(shopConfig);
		
		if(giftBagSC != null)
		{
			// 0 selects the background for the current style, 1 the button and 2 the banner. Other
			// values and unknown packs return null.
			if(bgOrButton == 0)
			{
				return ImageCacheMgr.getImageFromLocal(GlobalConfig.SERVER_RESOURCE_URL + GetBgImgUrl(giftBagSC), BACKGROUND_IMAGE_WIDTH,BACKGROUND_IMAGE_HEIGHT);
			}else if(bgOrButton == 1)
			{
				return ImageCacheMgr.getImageFromLocal(GlobalConfig.SERVER_RESOURCE_URL + giftBagSC.buttonUrl,BUTTON_IMAGE_WIDTH,BUTTON_IMAGE_HEIGHT);
			} else if (bgOrButton == 2)
			{
				return ImageCacheMgr.getImageFromLocal(GlobalConfig.SERVER_RESOURCE_URL + giftBagSC.bannerUrl,BANNER_IMAGE_WIDTH,BANNER_IMAGE_HEIGHT);
			}
		}
		return null;
	
	}

    public List<KeyValuePair<int, int>> GetProductRewardFromNet(int iProductId, bool getExtraReward = false, bool getAllReward = false)
	{		
		List<KeyValuePair<int, int>> changeItems = new List<KeyValuePair<int, int>>();

		GiftBagServerConfig ssc = GetGiftBagServerConfigByID(iProductId);
		// Server rewards are used only outside the operator version and when the pack has at least
		// one reward. Otherwise the rewards come from the local product config's RewardId.
		if (!SkyNet.IsOperatorVersion() && ssc != null && ssc.RewardList != null && ssc.RewardList.Length > 0)
		{
			for (int i = 0; i < ssc.RewardList.Length; i++)
			{
				if (getAllReward)
				{
					changeItems.Add(new KeyValuePair<int, int>(ssc.RewardList[i].itemId, ssc.RewardList[i].itemNum));
				}
				else
				{
					// Without getAllReward, getExtraReward chooses base entries (isExtra 0) or
					// extra entries (isExtra 1). For example, isExtra values 0, 1, 0 give two
					// items by default and one with getExtraReward.
					if (!getExtraReward && ssc.RewardList[i].isExtra == 0)
					{
						changeItems.Add(new KeyValuePair<int, int>(ssc.RewardList[i].itemId, ssc.RewardList[i].itemNum));
					}
					if (getExtraReward && ssc.RewardList[i].isExtra == 1)
					{
						changeItems.Add(new KeyValuePair<int, int>(ssc.RewardList[i].itemId, ssc.RewardList[i].itemNum));
					}
				}
			}
        }
		else
		{
			Cfg_ProductInfoConfig spc = Cfg_ProductInfoConfig.GetProductInfoById(iProductId);
			changeItems = PlayerItemManager.GetItemsListByRewardId(spc.RewardId);
		}
		
		return changeItems;
	}	
	
	public bool IsOwnExtraReward(int iProductId)
	{
		// True when any server reward has isExtra 1. False for an unknown pack or a missing reward
		// list.
		GiftBagServerConfig servercfg = GetGiftBagServerConfigByID(iProductId);

		if(servercfg != null && servercfg.RewardList != null)
		{
			for (int i = 0; i < servercfg.RewardList.Length; i++)
			{
				if (servercfg.RewardList[i].isExtra == 1)
				{
					return true;
				}
			}
		}
		return false;
	}
	
	public bool ShouldShow(Cfg_ShopConfig shopConfig) 
	{
		// A null config is never shown. Otherwise only ShopUtil.HasBoughtedGift decides.
		if(shopConfig == null){
			return false;
		}
		//正常礼包，只要不是购买过的，就可以出现
		//如果是超级月卡，保存时反序化后会刷新该SaveAble
		return !ShopUtil.HasBoughtedGift(shopConfig);
	}
	
	//获得GiftPopUpConfig的数据
	public GiftBagPopUpCfg GetGiftBagPopUpCfgByPageName(string pageName)
	{
		// Returns the first entry with that name, or null.
		for(int i=0; i<GiftBagPopUpConfigList.Count; i++)
		{
			GiftBagPopUpCfg giftBagPopUpConfig = GiftBagPopUpConfigList[i];
			if(giftBagPopUpConfig.PageName.Equals(pageName))
			{
				return giftBagPopUpConfig;
			}
		}
		return null;
	}
	
	/// <summary>
	/// Returns the live list, not a copy.
	/// </summary>
	public List<GiftBagServerConfig> GiftBagServerList
	{
		get{ return giftBagServerList;}
	}
}
