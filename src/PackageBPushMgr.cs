/*
 * Picks and shows the rotating main-page "package B" gift. GetPushConfig reads the saved shop id
 * and generation time and reuses that shop for 1800 seconds while it is unbought and its textures
 * are ready. Otherwise it walks the configured id list, starting at the entry after the saved one,
 * and takes the first shop that is showable and has ready textures, saving its id with the current
 * time. PopUpGiftPage pops the gift page for the saved id when CanOpen accepts it, and
 * PackagePushRestTime gives the seconds left on the current pick.
 */
using System;

public class PackageBPushMgr
{
	public const int PACKAGE_B_RECYCLE_TIME = 1800;

	public PackageBPushMgr()
	{
	}

	public static void PopUpGiftPage()
	{
		GiftBagPopUpCfg giftBagPopUpCfgByPageName = GiftBagMgr.Instance.GetGiftBagPopUpCfgByPageName(eGiftBagInWindows.MainPagePackageB.ToString());
		if (giftBagPopUpCfgByPageName != null)
		{
			int packageBSavedShopId = GiftBagSaveData.PackageBSavedShopId;
			Cfg_ShopConfig shopConfigById = Cfg_ShopConfig.GetShopConfigById(packageBSavedShopId);
			if (UIManager.Get<NewGiftBagPopUp>(UIPop.GiftBagPage).CanOpen(shopConfigById, COMMERCIAL_BUY_SCENE.PackageBPush, giftBagPopUpCfgByPageName.hotArea, false, false, null))
			{
				UIManager.Pop(UIPop.GiftBagPage, null);
			}
		}
	}

	public static Cfg_ShopConfig GetPushConfig()
	{
		int packageBSavedShopId = GiftBagSaveData.PackageBSavedShopId;
		long packageBSavedGenerateTime = GiftBagSaveData.PackageBSavedGenerateTime;
		GiftBagPopUpCfg giftBagPopUpCfgByPageName = GiftBagMgr.Instance.GetGiftBagPopUpCfgByPageName(eGiftBagInWindows.MainPagePackageB.ToString());
		Cfg_ShopConfig result;
		if (giftBagPopUpCfgByPageName == null)
		{
			result = null;
		}
		else
		{
			// The saved pick stays valid for 1800 seconds after it was generated, counting the
			// boundary second.
			if (ServerTime.Instance.CurrentTimeStamp - packageBSavedGenerateTime <= 1800L)
			{
				Cfg_ShopConfig shopConfigById = Cfg_ShopConfig.GetShopConfigById(packageBSavedShopId);
				if (shopConfigById != null && !ShopUtil.HasBoughtedGift(shopConfigById))
				{
					GiftBagServerConfig giftBagServerConfigByShopConfig = GiftBagMgr.Instance.GetGiftBagServerConfigByShopConfig(shopConfigById);
					if (giftBagServerConfigByShopConfig != null && giftBagServerConfigByShopConfig.IsBackgroundTextureReady && giftBagServerConfigByShopConfig.IsButtonTextureReady)
					{
						return shopConfigById;
					}
				}
			}
			// The search starts after the saved id; for example, with list [A, B, C] and saved B
			// it checks C, then A, then B. An id that is not in the list gives IndexOf -1, so the
			// search starts at index 0.
			int num = giftBagPopUpCfgByPageName.GiftBagConfigIDList.IndexOf(packageBSavedShopId);
			int num2 = 0;
			int num3 = 0;
			int count = giftBagPopUpCfgByPageName.GiftBagConfigIDList.Count;
			if (count <= 0)
			{
				result = null;
			}
			else
			{
				if (num >= 0)
				{
					num2 = (num + 1) % count;
				}
				int num4 = num2 % count;
				// Since num3 starts at 0 and the test is <=, the loop runs count + 1 times, so the
				// starting entry can be checked twice.
				while (num3 <= count)
				{
					num3++;
					Cfg_ShopConfig shopConfigById2 = Cfg_ShopConfig.GetShopConfigById(giftBagPopUpCfgByPageName.GiftBagConfigIDList[num4]);
					if (shopConfigById2 != null && GiftBagMgr.Instance.ShouldShow(shopConfigById2))
					{
						GiftBagServerConfig giftBagServerConfigByShopConfig2 = GiftBagMgr.Instance.GetGiftBagServerConfigByShopConfig(shopConfigById2);
						if (giftBagServerConfigByShopConfig2 != null && giftBagServerConfigByShopConfig2.IsBackgroundTextureReady && giftBagServerConfigByShopConfig2.IsButtonTextureReady)
						{
							GDM.getSaveAbleData<GiftBagSaveData>().PackageBShopId = shopConfigById2.ID;
							GDM.getSaveAbleData<GiftBagSaveData>().PackageBGenerateTime = ServerTime.Instance.CurrentTimeStamp;
							GDM.Save(SAVE_DATA_TYPE.GiftBagSaveData);
							return shopConfigById2;
						}
					}
					num4 = (num4 + 1) % count;
				}
				result = null;
			}
		}
		return result;
	}

	public static int PackagePushRestTime
	{
		get
		{
			long packageBSavedGenerateTime = GiftBagSaveData.PackageBSavedGenerateTime;
			// For example, a generation time of 1000 and a current time of 2500 leave 300 seconds;
			// the value turns negative once the period has passed.
			int result = (int)(packageBSavedGenerateTime + 1800L - ServerTime.Instance.CurrentTimeStamp);
			return result;
		}
	}
}
