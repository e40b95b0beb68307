/*
 * Central entry point for granting, counting and spending player items described by item config
 * records. AddItem dispatches on the item type to bump a counter or flag in saved data, unlock
 * content or register memberships, then persists the change and broadcasts an UPDATE_ITEM event.
 * MinusItem checks the balance through MinusSavedItem or MinusItemFromDic and reports the outcome
 * through callbacks, because spending Gold or Diamond may detour through a gift page and a
 * purchase before retrying. Reward IDs are expanded into (itemId, count) lists that
 * AddItemsByRewardList feeds back into AddItem, either at once or when the gain dialog closes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PlayerItemManager
{
	public static int CRYSTAL_2_DIAMOND_ANIX = 10;

	/// <summary>
	/// Returns false only for item types with no branch, and then neither the callback nor the
	/// event runs. Count is applied as given here; the int overload is the one that forces it
	/// positive. Each stateful branch saves its own save-data type right after changing it.
	/// </summary>
	public static bool AddItem(Cfg_ItemConfig mItemData, int count, FlowReason reason = FlowReason.UnKnow, Action finishCallBakck = null)
	{
		PLAYER_ITEM_TYPE itemType = mItemData.ItemType;
		switch (itemType)
		{
		case PLAYER_ITEM_TYPE.Gold:
			GDM.getSaveAbleData<GameData>().GoldNum += count;
			// The tracker gets the balance after the addition, and its last argument is 1 for Gold
			// and 2 for Diamond.
			DsTrack.MyMoneyFlow(GDM.getSaveAbleData<GameData>().GoldNum, count, reason, 1);
			GDM.getSaveAbleData<GameData>().Save();
			break;
		case PLAYER_ITEM_TYPE.Diamond:
			GDM.getSaveAbleData<GameData>().DiamondNum += count;
			DsTrack.MyMoneyFlow(GDM.getSaveAbleData<GameData>().DiamondNum, count, reason, 2);
			GDM.getSaveAbleData<GameData>().Save();
			break;
		case PLAYER_ITEM_TYPE.Crystal:
			GDM.getSaveAbleData<GameData>().CrystalNum += count;
			GDM.getSaveAbleData<GameData>().Save();
			break;
		case PLAYER_ITEM_TYPE.Missile:
			GDM.getSaveAbleData<GameData>().MissileNum += count;
			GDM.getSaveAbleData<GameData>().Save();
			break;
		case PLAYER_ITEM_TYPE.ReviveGem:
			GDM.getSaveAbleData<GameData>().ReviveGemNum += count;
			GDM.getSaveAbleData<GameData>().Save();
			break;
		case PLAYER_ITEM_TYPE.PreWarProp:
		case PLAYER_ITEM_TYPE.PropUpgradeItem:
			// Prop-like items are counted per item ID in PropSaveData rather than in a GameData
			// field; the returned running total is what gets tracked.
			int num = PlayerItemManager.addItemCount2Dic(mItemData.ID, count);
			DsTrack.MyItemFlow((int)mItemData.ItemType, mItemData.ID, num, count, (int)reason);
			GDM.getSaveAbleData<PropSaveData>().Save();
			break;
		case PLAYER_ITEM_TYPE.Character:
			CharacterUtil.ExcuteUnLockCharacter(mItemData.ItemValue, true);
			break;
		case PLAYER_ITEM_TYPE.Pet:
			PetUtil.ExcuteUnLockPet(mItemData.ItemValue, true);
			break;
		case PLAYER_ITEM_TYPE.RebornPrivilege:
			GDM.getSaveAbleData<GameData>().bHaveRebornPrivilege = true;
			GDM.getSaveAbleData<GameData>().Save();
			break;
		case PLAYER_ITEM_TYPE.DoubleCoin:
			GDM.getSaveAbleData<GameData>().bHaveDoubleCoin = true;
			GDM.getSaveAbleData<GameData>().Save();
			RoadPropItem.GetDoubleCoin();
			break;
		case PLAYER_ITEM_TYPE.DiamondMember:
			// Memberships and timed privileges ignore count and are handed to MemberManager by
			// index, with no save here.
			MemberManager.Instance.RegisterMember(0);
			break;
		case PLAYER_ITEM_TYPE.GoldMember:
			MemberManager.Instance.RegisterMember(1);
			break;
		case PLAYER_ITEM_TYPE.RebornPrivilege_30:
			MemberManager.Instance.RegisterPrivilege(0);
			break;
		case PLAYER_ITEM_TYPE.DoubleCoin_30:
			MemberManager.Instance.RegisterPrivilege(1);
			break;
		// DragonCoin is accepted and reported as success without changing any state.
		case PLAYER_ITEM_TYPE.DragonCoin:
			break;
		case PLAYER_ITEM_TYPE.CollectExchange:
			// The exchange submission receives the count and the reason's name as text.
			CollectExchangeNet.SubmitExchange(count, ExchangeUpdateSource.GameCollect, reason.ToString());
			break;
		case PLAYER_ITEM_TYPE.Ticket:
			GDM.getSaveAbleData<GameData>().TicketNum += count;
			GDM.getSaveAbleData<GameData>().Save();
			break;
		case PLAYER_ITEM_TYPE.Box:
			int itemValue = mItemData.ItemValue;
			Cfg_BoxConfig cfg_BoxConfig = null;
			// An ItemValue with no box config falls through silently, and AddItem still reports
			// success.
			if (ConfigData.Instance.BoxConfigDic.TryGetValue(itemValue, out cfg_BoxConfig))
			{
				switch (cfg_BoxConfig.BoxType)
				{
				case BOX_TYPE.Golden:
					GDM.getSaveAbleData<BoxSaveData>().OwnGoldenBoxNum += count;
					GDM.Save(SAVE_DATA_TYPE.BoxSaveData);
					break;
				case BOX_TYPE.Silver:
					// Silver boxes are capped at 4 owned: holding 3 and adding 2 gives
					// Mathf.Min(4, 5) = 4, so the surplus is dropped.
					GDM.getSaveAbleData<BoxSaveData>().OwnBoxNum = Mathf.Min(4, GDM.getSaveAbleData<BoxSaveData>().OwnBoxNum + count);
					GDM.Save(SAVE_DATA_TYPE.BoxSaveData);
					break;
				}
			}
			break;
		case PLAYER_ITEM_TYPE.UnLockCharacter:
			// Unlocks every configured character with false as the second argument, then saves
			// CharacterSaveData once after the loop.
			for (int i = 0; i < ConfigData.Instance.CharacterConfigList.Count; i++)
			{
				CharacterUtil.ExcuteUnLockCharacter(ConfigData.Instance.CharacterConfigList[i].ID, false);
			}
			GDM.getSaveAbleData<CharacterSaveData>().Save();
			break;
		case PLAYER_ITEM_TYPE.UnLockScene:
			for (int j = 0; j < ConfigData.Instance.SceneConfigList.Count; j++)
			{
				SceneUtil.RequestUnLockScene(ConfigData.Instance.SceneConfigList[j].ID);
			}
			// Scene unlocks are requested one by one, then the start scene container refreshes its
			// gray state.
			ISingleton<StartSceneContainer>.Instance.UpdateSceneGrayState();
			break;
		case PLAYER_ITEM_TYPE.SuperItemScoreMulti:
		case PLAYER_ITEM_TYPE.SuperItemGoldMulti:
			GDM.getSaveAbleData<GameData>().AddSuperItem(mItemData.ID);
			GDM.getSaveAbleData<GameData>().Save();
			break;
		case PLAYER_ITEM_TYPE.UnLockPet:
			for (int k = 0; k < ConfigData.Instance.PetConfigList.Count; k++)
			{
				PetUtil.ExcuteUnLockPet(ConfigData.Instance.PetConfigList[k].ID, false);
			}
			GDM.getSaveAbleData<PetSaveData>().Save();
			break;
		case PLAYER_ITEM_TYPE.CharacterMaxLevel:
			CharacterUtil.UpgradeCharacterToMax(mItemData.ItemValue);
			GDM.getSaveAbleData<CharacterSaveData>().Save();
			break;
		case PLAYER_ITEM_TYPE.PetMaxLevel:
			PetUtil.UpgradePetToMax(mItemData.ItemValue);
			GDM.getSaveAbleData<PetSaveData>().Save();
			break;
		case PLAYER_ITEM_TYPE.TripleCoin:
			GDM.getSaveAbleData<GameData>().bHaveTripleCoin = true;
			RoadPropItem.GetTripleCoin();
			GDM.getSaveAbleData<GameData>().Save();
			break;
		case PLAYER_ITEM_TYPE.SuperGoldMember:
			GDM.getSaveAbleData<GiftBagSaveData>().bSuperGoldMenberActive = true;
			GDM.getSaveAbleData<GiftBagSaveData>().Save();
			break;
		default:
			Debug.LogError("There is not add function for itemType = " + mItemData.ItemType);
			return false;
		}
		// The caller's callback runs before the UPDATE_ITEM event is dispatched.
		if (finishCallBakck != null)
		{
			finishCallBakck();
		}
		EventDispatcher.GameWorld.DispatchEvent("UPDATE_ITEM", new object[0]);
		return true;
	}

	/// <summary>
	/// Looks up the config and returns false without side effects if the ID is unknown. Mathf.Abs
	/// turns a count of -5 into 5, so this path can only add.
	/// </summary>
	public static bool AddItem(int itemId, int count, FlowReason reason = FlowReason.UnKnow, Action finishCallBakck = null)
	{
		Cfg_ItemConfig itemConfigById = PlayerItemManager.getItemConfigById(itemId);
		if (itemConfigById == null)
		{
			Debug.LogError("cannot find item config by item id = " + itemId);
			return false;
		}
		count = Mathf.Abs(count);
		return PlayerItemManager.AddItem(itemConfigById, count, reason, finishCallBakck);
	}

	/// <summary>
	/// Unknown IDs log an error and fall back to Gold, which callers cannot tell apart from a real
	/// Gold item.
	/// </summary>
	public static PLAYER_ITEM_TYPE GetItemType(int itemId)
	{
		Cfg_ItemConfig itemConfigById = PlayerItemManager.getItemConfigById(itemId);
		if (itemConfigById != null)
		{
			return itemConfigById.ItemType;
		}
		Debug.LogError("Cannot find item with item id : " + itemId);
		return PLAYER_ITEM_TYPE.Gold;
	}

	/// <summary>
	/// Linear scan returning the first config in list order with a matching type, or null when none
	/// match.
	/// </summary>
	public static Cfg_ItemConfig GetItemConfigByItemType(PLAYER_ITEM_TYPE type)
	{
		for (int i = 0; i < ConfigData.Instance.ItemConfigList.Count; i++)
		{
			if (ConfigData.Instance.ItemConfigList[i].ItemType == type)
			{
				return ConfigData.Instance.ItemConfigList[i];
			}
		}
		return null;
	}

	/// <summary>
	/// Returns null for unknown IDs instead of throwing; the lookups in this class test for that
	/// null.
	/// </summary>
	public static Cfg_ItemConfig getItemConfigById(int itemId)
	{
		Cfg_ItemConfig result = null;
		ConfigData.Instance.ItemConfigDic.TryGetValue(itemId, out result);
		return result;
	}

	/// <summary>
	/// Adds count to the stored tally, creating the entry on first grant, and returns the new
	/// total. The dictionary is the live one inside PropSaveData, so the caller must save it.
	/// </summary>
	private static int addItemCount2Dic(int itemId, int count)
	{
		Dictionary<int, int> m_OwnPropNum = GDM.getSaveAbleData<PropSaveData>().m_OwnPropNum;
		int num;
		if (m_OwnPropNum.TryGetValue(itemId, out num))
		{
			m_OwnPropNum[itemId] = num + count;
		}
		else
		{
			m_OwnPropNum.Add(itemId, count);
		}
		return m_OwnPropNum[itemId];
	}

	/// <summary>
	/// Reports ownership as a number: counters return their balance, one-off flags and character
	/// unlocks return 0 or 1, and unknown IDs or unsupported types return 0 after logging.
	/// </summary>
	public static int getItemNumById(int itemId)
	{
		Cfg_ItemConfig itemConfigById = PlayerItemManager.getItemConfigById(itemId);
		if (itemConfigById == null)
		{
			Debug.LogError("cannot find item config by item id = " + itemId);
			return 0;
		}
		PLAYER_ITEM_TYPE itemType = itemConfigById.ItemType;
		switch (itemType)
		{
		case PLAYER_ITEM_TYPE.Gold:
			return GDM.getSaveAbleData<GameData>().GoldNum;
		case PLAYER_ITEM_TYPE.Diamond:
			return GDM.getSaveAbleData<GameData>().DiamondNum;
		case PLAYER_ITEM_TYPE.ReviveGem:
			return GDM.getSaveAbleData<GameData>().ReviveGemNum;
		case PLAYER_ITEM_TYPE.Missile:
			return GDM.getSaveAbleData<GameData>().MissileNum;
		case PLAYER_ITEM_TYPE.Crystal:
			return GDM.getSaveAbleData<GameData>().CrystalNum;
		case PLAYER_ITEM_TYPE.DoubleCoin:
			return (!GDM.getSaveAbleData<GameData>().bHaveDoubleCoin) ? 0 : 1;
		case PLAYER_ITEM_TYPE.TripleCoin:
			return (!GDM.getSaveAbleData<GameData>().bHaveTripleCoin) ? 0 : 1;
		case PLAYER_ITEM_TYPE.RebornPrivilege:
			return (!GDM.getSaveAbleData<GameData>().bHaveRebornPrivilege) ? 0 : 1;
		case PLAYER_ITEM_TYPE.PreWarProp:
		case PLAYER_ITEM_TYPE.PropUpgradeItem:
			return PlayerItemManager.getItemCountByDic(itemId);
		case PLAYER_ITEM_TYPE.Character:
			return (!CharacterUtil.IsCharacterUnLocked(itemConfigById.ItemValue)) ? 0 : 1;
		case PLAYER_ITEM_TYPE.Ticket:
			return GDM.getSaveAbleData<GameData>().TicketNum;
		case PLAYER_ITEM_TYPE.Box:
			int itemValue = itemConfigById.ItemValue;
			Cfg_BoxConfig cfg_BoxConfig = null;
			if (ConfigData.Instance.BoxConfigDic.TryGetValue(itemValue, out cfg_BoxConfig))
			{
				switch (cfg_BoxConfig.BoxType)
				{
				case BOX_TYPE.Silver:
					return GDM.getSaveAbleData<BoxSaveData>().OwnBoxNum;
				case BOX_TYPE.Golden:
					return GDM.getSaveAbleData<BoxSaveData>().OwnGoldenBoxNum;
				}
			}
			// A box item without a matching box config, or of any other box type, counts as 0.
			return 0;
		default:
			Debug.LogError("There is not get function for itemType = " + itemType);
			return 0;
		}
	}

	/// <summary>
	/// Missing entries read as 0 and are not created.
	/// </summary>
	private static int getItemCountByDic(int itemId)
	{
		Dictionary<int, int> m_OwnPropNum = GDM.getSaveAbleData<PropSaveData>().m_OwnPropNum;
		int result;
		if (m_OwnPropNum.TryGetValue(itemId, out result))
		{
			return result;
		}
		return 0;
	}

	/// <summary>
	/// Resolves the config first; an unknown ID still reports failure through the callback, so
	/// callers waiting on it get an answer.
	/// </summary>
	public static void MinusItem(int itemId, int count, bool showNotEnoughTips, bool showGetDialog, FlowReason reason = FlowReason.UnKnow, Action<bool> callBack = null, COMMERCIAL_BUY_SCENE commercialScene = COMMERCIAL_BUY_SCENE.None)
	{
		Cfg_ItemConfig itemConfigById = PlayerItemManager.getItemConfigById(itemId);
		if (itemConfigById == null)
		{
			Debug.LogError("cannot find item config by item id = " + itemId);
			if (callBack != null)
			{
				callBack(false);
			}
			return;
		}
		PlayerItemManager.MinusItem(itemConfigById, count, showNotEnoughTips, showGetDialog, reason, callBack, commercialScene);
	}

	/// <summary>
	/// The count is forced positive and captured by each lambda below, together with reason and
	/// callBack. For counter types the lambda writes back whatever value MinusSavedItem reports and
	/// saves GameData on both success and failure; only Gold and Diamond spends are tracked as
	/// money flow.
	/// </summary>
	public static void MinusItem(Cfg_ItemConfig mItemData, int count, bool showNotEnoughTips, bool showGetDialog, FlowReason reason = FlowReason.UnKnow, Action<bool> callBack = null, COMMERCIAL_BUY_SCENE commercialScene = COMMERCIAL_BUY_SCENE.None)
	{
		count = Mathf.Abs(count);
		PLAYER_ITEM_TYPE itemType = mItemData.ItemType;
		switch (itemType)
		{
		case PLAYER_ITEM_TYPE.Gold:
			PlayerItemManager.MinusSavedItem(itemType, count, mItemData, showNotEnoughTips, showGetDialog, delegate(bool bSuccess, int latestvalue)
			{
				GDM.getSaveAbleData<GameData>().GoldNum = latestvalue;
				if (bSuccess)
				{
					// Tracking uses the negated count, logged after the new balance was written.
					DsTrack.MyMoneyFlow(GDM.getSaveAbleData<GameData>().GoldNum, -count, reason, 1);
				}
				if (callBack != null)
				{
					callBack(bSuccess);
				}
				GDM.getSaveAbleData<GameData>().Save();
			}, commercialScene);
			return;
		case PLAYER_ITEM_TYPE.Diamond:
			PlayerItemManager.MinusSavedItem(itemType, count, mItemData, showNotEnoughTips, showGetDialog, delegate(bool bSuccess, int latestvalue)
			{
				GDM.getSaveAbleData<GameData>().DiamondNum = latestvalue;
				if (bSuccess)
				{
					DsTrack.MyMoneyFlow(GDM.getSaveAbleData<GameData>().DiamondNum, -count, reason, 2);
				}
				if (callBack != null)
				{
					callBack(bSuccess);
				}
				GDM.getSaveAbleData<GameData>().Save();
			}, commercialScene);
			return;
		case PLAYER_ITEM_TYPE.Crystal:
			PlayerItemManager.MinusSavedItem(itemType, count, mItemData, showNotEnoughTips, showGetDialog, delegate(bool bSuccess, int latestvalue)
			{
				GDM.getSaveAbleData<GameData>().CrystalNum = latestvalue;
				if (callBack != null)
				{
					callBack(bSuccess);
				}
				GDM.getSaveAbleData<GameData>().Save();
			}, commercialScene);
			return;
		case PLAYER_ITEM_TYPE.Ticket:
			PlayerItemManager.MinusSavedItem(itemType, count, mItemData, showNotEnoughTips, showGetDialog, delegate(bool bSuccess, int latestvalue)
			{
				GDM.getSaveAbleData<GameData>().TicketNum = latestvalue;
				if (callBack != null)
				{
					callBack(bSuccess);
				}
				GDM.getSaveAbleData<GameData>().Save();
			}, commercialScene);
			return;
		// Prop-like items skip the purchase path; PropSaveData is saved right after the dictionary
		// update.
		case PLAYER_ITEM_TYPE.PreWarProp:
			PlayerItemManager.MinusItemFromDic(mItemData.ID, count, showNotEnoughTips, callBack);
			GDM.getSaveAbleData<PropSaveData>().Save();
			return;
		case PLAYER_ITEM_TYPE.PropUpgradeItem:
			PlayerItemManager.MinusItemFromDic(mItemData.ID, count, showNotEnoughTips, callBack);
			GDM.getSaveAbleData<PropSaveData>().Save();
			return;
		case PLAYER_ITEM_TYPE.ReviveGem:
			PlayerItemManager.MinusSavedItem(itemType, count, mItemData, showNotEnoughTips, showGetDialog, delegate(bool bSuccess, int latestvalue)
			{
				GDM.getSaveAbleData<GameData>().ReviveGemNum = latestvalue;
				if (callBack != null)
				{
					callBack(bSuccess);
				}
				GDM.getSaveAbleData<GameData>().Save();
			}, commercialScene);
			return;
		case PLAYER_ITEM_TYPE.Missile:
			PlayerItemManager.MinusSavedItem(itemType, count, mItemData, showNotEnoughTips, showGetDialog, delegate(bool bSuccess, int latestvalue)
			{
				GDM.getSaveAbleData<GameData>().MissileNum = latestvalue;
				if (callBack != null)
				{
					callBack(bSuccess);
				}
				GDM.getSaveAbleData<GameData>().Save();
			}, commercialScene);
			return;
		// Types with no minus branch fail immediately through the callback.
		default:
			Debug.LogError("There is not minus function for itemType = " + itemType);
			if (callBack != null)
			{
				callBack(false);
			}
			return;
		}
	}

	/// <summary>
	/// Only Gold and Diamond open a gift page, each with its own page name and buy scene; any other
	/// type does nothing and callBack is not invoked.
	/// </summary>
	public static void ShowSpecialGiftbag(PLAYER_ITEM_TYPE tType, Action callBack)
	{
		PLAYER_ITEM_TYPE itemType = tType;
		if (itemType != PLAYER_ITEM_TYPE.Gold)
		{
			if (itemType == PLAYER_ITEM_TYPE.Diamond)
			{
				GiftBagMgr.Instance.PopUpGiftPage("GemDispPage", true, true, COMMERCIAL_BUY_SCENE.Diamond_not_Enough, callBack);
			}
		}
		else
		{
			GiftBagMgr.Instance.PopUpGiftPage("CoinDispPage", true, true, COMMERCIAL_BUY_SCENE.Gold_Not_Enough, callBack);
		}
	}

	/// <summary>
	/// Spends count of a GameData counter and reports (success, resulting value) through callBack,
	/// leaving the write to the caller. When the balance is short and tips are on, it shows a gift
	/// page and, from that page's callback, offers a product covering the shortfall; a successful
	/// purchase grants the product's reward and calls itself again with the same count.
	/// </summary>
	private static void MinusSavedItem(PLAYER_ITEM_TYPE tType, int count, Cfg_ItemConfig itemData, bool showNotEnoughTips, bool showGetDialog, Action<bool, int> callBack, COMMERCIAL_BUY_SCENE commercialScene = COMMERCIAL_BUY_SCENE.None)
	{
		int realMinusCount = count;
		int curItemNum = PlayerItemManager.getCurrentItemNumByType(tType);
		if (curItemNum >= realMinusCount)
		{
			// The new value is computed locally only; callBack is what stores it.
			curItemNum -= realMinusCount;
			if (callBack != null)
			{
				callBack(true, curItemNum);
			}
			// The spend sound plays after callBack, and only for Gold and Diamond.
			if (tType != PLAYER_ITEM_TYPE.Gold)
			{
				if (tType == PLAYER_ITEM_TYPE.Diamond)
				{
					SingletonOnAwake<AudioManager>.Instance.PlayGameEffectsMusic(Sound.sound_10_02, false, 1.5f, 1f, false, null, AudioRolloffMode.Linear);
				}
			}
			else
			{
				SingletonOnAwake<AudioManager>.Instance.PlayGameEffectsMusic(Sound.sound_10_01, false, 1.5f, 1f, false, null, AudioRolloffMode.Linear);
			}
		}
		else if (showNotEnoughTips)
		{
			PlayerItemManager.ShowSpecialGiftbag(tType, delegate
			{
				// Shortfall example: spending 120 with 50 held gives needNum 70, the amount the
				// product must cover.
				int needNum = realMinusCount - curItemNum;
				int boughtCount = 0;
				Cfg_ProductInfoConfig cfg_ProductInfoConfig = PlayerItemManager.FindSuitableProductId(needNum, itemData.ID, ref boughtCount);
				if (cfg_ProductInfoConfig != null)
				{
					// The confirmation text joins the item name, the product's CostPrice and
					// boughtCount.
					string kMessage = string.Concat(new object[]
					{
						"当前",
						itemData.ItemName,
						"不足,是否花费",
						cfg_ProductInfoConfig.CostPrice,
						"元购买",
						boughtCount,
						"个",
						itemData.ItemName,
						"?"
					});
					PurchaseUtil.PurchaseProduct(cfg_ProductInfoConfig, delegate(bool success)
					{
						if (success)
						{
							// Gold purchases are tagged BuyByCoin, Diamond BuyByM, and anything
							// else UnKnow.
							FlowReason reason = (tType != PLAYER_ITEM_TYPE.Gold) ? ((tType != PLAYER_ITEM_TYPE.Diamond) ? FlowReason.UnKnow : FlowReason.BuyByM) : FlowReason.BuyByCoin;
							// Logs the price rounded up and negated, with a zero balance and 99 as
							// the last argument.
							DsTrack.MyMoneyFlow(0, -Mathf.CeilToInt(cfg_ProductInfoConfig.CostPrice), reason, 99);
							// The reward is granted without waiting for the gain dialog, so the
							// recursive call below sees the increased balance.
							PlayerItemManager.AddItemsByProductInfo(cfg_ProductInfoConfig, reason, showGetDialog, false, null);
							// The retry passes COMMERCIAL_BUY_SCENE.None; if the reward still
							// falls short, the gift page path can run again.
							PlayerItemManager.MinusSavedItem(tType, count, itemData, showNotEnoughTips, showGetDialog, callBack, COMMERCIAL_BUY_SCENE.None);
						}
						else if (callBack != null)
						{
							// A declined or failed purchase reports the unchanged balance.
							callBack(false, curItemNum);
						}
					}, kMessage, commercialScene, SecondComfirmMgr.ShouldShowConfirmDialogByType(SecondConfirmType.ENotEnoughGoldOrDiamond), false, false);
				}
				else if (callBack != null)
				{
					callBack(false, curItemNum);
				}
			});
		}
		else if (callBack != null)
		{
			callBack(false, curItemNum);
		}
	}

	/// <summary>
	/// Only the six GameData counters are read here; every other type reads as 0, so MinusSavedItem
	/// fails for it unless count is 0.
	/// </summary>
	public static int getCurrentItemNumByType(PLAYER_ITEM_TYPE type)
	{
		switch (type)
		{
		case PLAYER_ITEM_TYPE.Gold:
			return GDM.getSaveAbleData<GameData>().GoldNum;
		case PLAYER_ITEM_TYPE.Diamond:
			return GDM.getSaveAbleData<GameData>().DiamondNum;
		case PLAYER_ITEM_TYPE.ReviveGem:
			return GDM.getSaveAbleData<GameData>().ReviveGemNum;
		case PLAYER_ITEM_TYPE.Missile:
			return GDM.getSaveAbleData<GameData>().MissileNum;
		case PLAYER_ITEM_TYPE.Crystal:
			return GDM.getSaveAbleData<GameData>().CrystalNum;
		case PLAYER_ITEM_TYPE.Ticket:
			return GDM.getSaveAbleData<GameData>().TicketNum;
		default:
			return 0;
		}
	}

	/// <summary>
	/// Collects products whose reward list has exactly one entry, for this item, excluding product
	/// 40066, and picks the smallest quantity that covers needNum. With quantities 100, 500 and
	/// 1200 sorted ascending: need 50 returns 100, need 300 returns 500, need 2000 returns 1200,
	/// the largest. boughtCount receives the chosen quantity.
	/// </summary>
	private static Cfg_ProductInfoConfig FindSuitableProductId(int needNum, int itemId, ref int boughtCount)
	{
		List<KeyValuePair<Cfg_ProductInfoConfig, int>> list = new List<KeyValuePair<Cfg_ProductInfoConfig, int>>();
		for (int i = 0; i < ConfigData.Instance.ProductInfoConfigList.Count; i++)
		{
			Cfg_ProductInfoConfig cfg_ProductInfoConfig = ConfigData.Instance.ProductInfoConfigList[i];
			// Each product's quantity is whatever GetItemsListByRewardId returns for its reward on
			// this call.
			List<KeyValuePair<int, int>> itemsListByRewardId = PlayerItemManager.GetItemsListByRewardId(cfg_ProductInfoConfig.RewardId);
			if (itemsListByRewardId.Count == 1)
			{
				if (itemsListByRewardId[0].Key == itemId)
				{
					if (cfg_ProductInfoConfig.ID != 40066)
					{
						int value = itemsListByRewardId[0].Value;
						list.Add(new KeyValuePair<Cfg_ProductInfoConfig, int>(cfg_ProductInfoConfig, value));
					}
				}
			}
		}
		list.Sort((KeyValuePair<Cfg_ProductInfoConfig, int> x, KeyValuePair<Cfg_ProductInfoConfig, int> y) => x.Value - y.Value);
		// With no candidate product it logs an error, offers a dialog whose confirm action opens
		// the mystery box page, and returns null.
		if (list.Count <= 0)
		{
			Debug.LogError("没有相关的计费点是购买 itemId = " + itemId);
			Cfg_ItemConfig itemConfig = null;
			ConfigData.Instance.ItemConfigDic.TryGetValue(itemId, out itemConfig);
			if (itemConfig != null)
			{
				string text = itemConfig.ItemName + "不足,开启宝箱可获得" + itemConfig.ItemName;
				DialogPage.Show(DialogState.Yes, text, "提示", delegate(bool obj)
				{
					UIManager.Open(UIPage.MysteryBoxPage, null);
				}, "去获得", "取消", true);
			}
			return null;
		}
		if (list[0].Value >= needNum)
		{
			boughtCount = list[0].Value;
			return list[0].Key;
		}
		// Walks adjacent pairs to find the first quantity above needNum; the check above already
		// handled the first entry.
		for (int j = 0; j < list.Count - 1; j++)
		{
			if (list[j].Value <= needNum)
			{
				if (list[j + 1].Value > needNum)
				{
					boughtCount = list[j + 1].Value;
					return list[j + 1].Key;
				}
			}
		}
		// Nothing covers needNum, so the largest quantity is offered even though it falls short.
		boughtCount = list[list.Count - 1].Value;
		return list[list.Count - 1].Key;
	}

	/// <summary>
	/// Subtracts from the per-ID prop tally only when enough is held. A missing entry logs a
	/// warning and fails through the callback.
	/// </summary>
	private static void MinusItemFromDic(int itemId, int count, bool showNotEnoughTips, Action<bool> callBack)
	{
		Dictionary<int, int> m_OwnPropNum = GDM.getSaveAbleData<PropSaveData>().m_OwnPropNum;
		int num;
		if (m_OwnPropNum.TryGetValue(itemId, out num))
		{
			if (num >= count)
			{
				m_OwnPropNum[itemId] = num - count;
				if (callBack != null)
				{
					callBack(true);
				}
			}
			else if (!showNotEnoughTips)
			{
				if (callBack != null)
				{
					callBack(false);
				}
			}
		}
		else
		{
			Debug.LogWarning("There is not count for itemId = " + itemId);
			if (callBack != null)
			{
				callBack(false);
			}
		}
	}

	/// <summary>
	/// Picks one count from ArrNumRandom, then draws that many entries from ArrItemRandom through
	/// RandomUtil, keeping only entries whose item ID has an item config. An unknown RewardId
	/// yields an empty list.
	/// </summary>
	public static List<KeyValuePair<int, int>> GetItemsListByRewardId(int RewardId)
	{
		List<KeyValuePair<int, int>> list = new List<KeyValuePair<int, int>>();
		Cfg_RewardConfig cfg_RewardConfig = null;
		if (ConfigData.Instance.RewardConfigDic.TryGetValue(RewardId, out cfg_RewardConfig))
		{
			int number = RandomUtil.GetRandomList<NumberRandomObject>(cfg_RewardConfig.ArrNumRandom, 1)[0].number;
			List<ItemRandomObject> randomList = RandomUtil.GetRandomList<ItemRandomObject>(cfg_RewardConfig.ArrItemRandom, number);
			for (int i = 0; i < randomList.Count; i++)
			{
				int itemid = randomList[i].itemid;
				int itemNum = randomList[i].itemNum;
				PlayerItemManager.FilterRewardPrize(list, itemid, itemNum);
			}
		}
		return list;
	}

	/// <summary>
	/// Drops entries whose item ID has no config, so AddItemsByRewardList never asks AddItem for an
	/// unknown ID; repeated IDs stay as separate entries.
	/// </summary>
	private static void FilterRewardPrize(List<KeyValuePair<int, int>> RewardList, int iRewardId, int iRewardNum)
	{
		Cfg_ItemConfig cfg_ItemConfig = null;
		if (ConfigData.Instance.ItemConfigDic.TryGetValue(iRewardId, out cfg_ItemConfig))
		{
			RewardList.Add(new KeyValuePair<int, int>(iRewardId, iRewardNum));
		}
	}

	/// <summary>
	/// A null product does nothing, and kCallBack is then not called.
	/// </summary>
	public static void AddItemsByProductInfo(Cfg_ProductInfoConfig productInfo, FlowReason reason, bool showGetRewardDialog = false, bool addRewardOnCloseGetPanel = false, Action kCallBack = null)
	{
		if (productInfo != null)
		{
			PlayerItemManager.AddItemsByRewardId(productInfo.RewardId, reason, showGetRewardDialog, addRewardOnCloseGetPanel, kCallBack, "物品获得", "确定", false, string.Empty);
		}
	}

	/// <summary>
	/// Builds the reward list once, so the dialog and the granted items use the same entries.
	/// </summary>
	public static void AddItemsByRewardId(int RewardId, FlowReason reason = FlowReason.UnKnow, bool showGetRewardDialog = false, bool addRewardOnCloseGetPanel = false, Action kCallBack = null, string title = "物品获得", string buttonLabel = "确定", bool bShowItemName = false, string mBottomTips = "")
	{
		List<KeyValuePair<int, int>> itemsListByRewardId = PlayerItemManager.GetItemsListByRewardId(RewardId);
		PlayerItemManager.AddItemsByRewardList(itemsListByRewardId, reason, showGetRewardDialog, addRewardOnCloseGetPanel, kCallBack, title, buttonLabel, bShowItemName, false, mBottomTips);
	}

	/// <summary>
	/// Wraps one explicit item and count into a single-entry list.
	/// </summary>
	public static void AddItemsByRewardIdAndNum(int itemId, int num, FlowReason reason = FlowReason.UnKnow, bool showGetRewardDialog = false, bool addRewardOnCloseGetPanel = false, Action kCallBack = null, string title = "物品获得", string buttonLabel = "确定", bool bShowItemName = false)
	{
		List<KeyValuePair<int, int>> list = new List<KeyValuePair<int, int>>();
		list.Add(new KeyValuePair<int, int>(itemId, num));
		PlayerItemManager.AddItemsByRewardList(list, reason, showGetRewardDialog, addRewardOnCloseGetPanel, kCallBack, title, buttonLabel, bShowItemName, false, string.Empty);
	}

	/// <summary>
	/// Grants every (itemId, count) entry through AddItem, where counts are made positive. Without
	/// the dialog, items are granted and kCallBack runs at once. With the dialog, items are granted
	/// either before showing it or, when addRewardOnCloseGetPanel is set, only in its onClose;
	/// kCallBack runs in onClose after any grant.
	/// </summary>
	public static void AddItemsByRewardList(List<KeyValuePair<int, int>> RewardList, FlowReason reason = FlowReason.UnKnow, bool showGetRewardDialog = false, bool addRewardOnCloseGetPanel = false, Action kCallBack = null, string title = "物品获得", string buttonLabel = "确定", bool bShowItemName = false, bool bShowCuStomeLabel = false, string mBottomTips = "")
	{
		Action kAddRewardAct = delegate
		{
			for (int i = 0; i < RewardList.Count; i++)
			{
				KeyValuePair<int, int> keyValuePair = RewardList[i];
				PlayerItemManager.AddItem(keyValuePair.Key, RewardList[i].Value, reason, null);
			}
		};
		if (showGetRewardDialog)
		{
			if (!addRewardOnCloseGetPanel)
			{
				kAddRewardAct();
			}
			GainItemParam param = new GainItemParam();
			param.dataList = RewardList;
			param.onClose = delegate()
			{
				if (addRewardOnCloseGetPanel)
				{
					kAddRewardAct();
				}
				if (kCallBack != null)
				{
					kCallBack();
				}
			};
			param.title = title;
			param.buttonLabel = buttonLabel;
			param.bShowItemName = true;
			param.bShowCuStomeLabel = bShowCuStomeLabel;
			param.mBottomTips = mBottomTips;
			GainItemDialog.Show(param);
		}
		else
		{
			kAddRewardAct();
			if (kCallBack != null)
			{
				kCallBack();
			}
		}
	}
}
