/*
 * Popup that offers one shop gift bag for real-money purchase. CanOpen and Show each resolve the
 * shop config to product and reward configs, log an exposure event, set the buy label and apply
 * the server-supplied background texture. CanOpen reports failure by returning false so the caller
 * can skip popping the page, while Show closes the page itself. A buy click checks the bag is
 * still buyable, and the purchase callback records it, grants rewards, registers memberships,
 * fires refresh events, unpops the page and saves. Open spawns the button effect and Close
 * recycles it and releases the background texture.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class NewGiftBagPopUp : NewGiftBagPopUpDetail
{
	private Cfg_ShopConfig mShopConfig;

	private Cfg_RewardConfig mRewardConfig;

	private Cfg_ProductInfoConfig mProductConfig;

	private GiftBagServerConfig mGiftBagServerConfig;

	private COMMERCIAL_BUY_SCENE mStrBuyScene;

	private Transform effectCreator;

	/// <summary>
	/// Set only by CanOpen; Show leaves whatever an earlier CanOpen stored.
	/// </summary>
	private bool m_bCheckVivoPayment;

	[SerializeField]
	public Transform effectTrans;

	/// <summary>
	/// Run once when the close button is used, then cleared; it is not run after a purchase.
	/// </summary>
	private Action GiftbagCancelCloseCallBack;

	public override int BaseUISettingState
	{
		get
		{
			return BASE_UI_SETTING_STATE.UseBlackMask | BASE_UI_SETTING_STATE.UseBoxCollider;
		}
	}

	public override void Init()
	{
		base.Init();
		// Click handlers are attached here, so Init must run before the buttons respond.
		base.AddUIClickEvent(this.UIButton_Buy.gameObject, new Action(this.OnBuyButtonClick));
		base.AddUIClickEvent(this.UIButton_CloseButton.gameObject, new Action(this.OnCloseClick));
	}

	public void OnCloseClick()
	{
		if (this.GiftbagCancelCloseCallBack != null)
		{
			this.GiftbagCancelCloseCallBack();
			this.GiftbagCancelCloseCallBack = null;
		}
		this.NormalClose();
	}

	public override void Open(bool bShowOpenAnimation, Action kOnOpenSuccess)
	{
		base.Open(bShowOpenAnimation, kOnOpenSuccess);
		// The effect is created only when none is held; Close nulls the field so the next Open
		// creates a new one.
		if (this.effectCreator == null)
		{
			this.effectCreator = SingletonOnAwake<EffectControl>.Instance.CreateEffect(eEffectType.goumaianniu_EF, this.effectTrans, 0f, default(Vector3), default(Quaternion));
		}
		Animation component = this.UIButton_Buy.GetComponent<Animation>();
		if (component != null)
		{
			component.Play();
		}
	}

	public bool CanOpen(Cfg_ShopConfig kConfig, COMMERCIAL_BUY_SCENE commercialScene, bool bHotArea = false, bool bGiftBagPageHide = false, bool bCheckVivoPayment = false, Action giftCancelCallback = null)
	{
		this.mShopConfig = kConfig;
		this.mStrBuyScene = commercialScene;
		this.m_bCheckVivoPayment = bCheckVivoPayment;
		this.GiftbagCancelCloseCallBack = giftCancelCallback;
		// Fails when the shop config is null or its CostId has no product entry; the reward lookup
		// result is ignored, so mRewardConfig may stay null.
		if (this.mShopConfig != null && ConfigData.Instance.ProductInfoConfigDic.TryGetValue(this.mShopConfig.CostId, out this.mProductConfig))
		{
			ConfigData.Instance.RewardConfigDic.TryGetValue(this.mProductConfig.RewardId, out this.mRewardConfig);
			DsTrack.MyCustomEventFlow(DlogSceneName.exposure.ToString(), this.mStrBuyScene.ToString(), this.mProductConfig.ID.ToString(), this.mProductConfig.CostPrice.ToString());
			// With bGiftBagPageHide the purchase starts at once without showing the popup, and
			// false tells the caller not to pop it.
			if (bGiftBagPageHide)
			{
				this.OnBuyButtonClick();
				return false;
			}
			string productButtonContent = PriceDisplayMgr.GetProductButtonContent(this.mProductConfig.ID);
			// Without configured button text the label uses the absolute price; for example,
			// CostPrice 6 gives "6元购买".
			if (string.IsNullOrEmpty(productButtonContent))
			{
				this.UILabel_BuyLabel.text = Mathf.Abs(this.mProductConfig.CostPrice) + "元购买";
			}
			else
			{
				this.UILabel_BuyLabel.text = productButtonContent;
			}
			this.mGiftBagServerConfig = GiftBagMgr.Instance.GetGiftBagServerConfigByID(this.mProductConfig.ID);
			// A missing server config, or a background texture that is not ready, blocks opening.
			if (this.mGiftBagServerConfig == null || !this.mGiftBagServerConfig.IsBackgroundTextureReady)
			{
				return false;
			}
			Texture2D giftBagTexture = GiftBagMgr.Instance.GetGiftBagTexture(kConfig, 0);
			if (giftBagTexture == null)
			{
				return false;
			}
			this.UITexture_Bg.mainTexture = giftBagTexture;
			// The widget is resized to the texture here; Show only assigns the texture.
			this.UITexture_Bg.width = giftBagTexture.width;
			this.UITexture_Bg.height = giftBagTexture.height;
			// The enlarged buy hot area is applied only when SkyNet.IsOperatorVersion() returns
			// false.
			if (!SkyNet.IsOperatorVersion())
			{
				this.SetBuyBtnBoxCollider(bHotArea);
			}
		}
		else
		{
			return false;
		}
		return true;
	}

	public void Show(Cfg_ShopConfig kConfig, COMMERCIAL_BUY_SCENE commercialScene, bool bHotArea = false, bool bGiftBagPageHide = false)
	{
		// Plays the sound first, so it is heard even when the page closes right away below.
		SingletonOnAwake<AudioManager>.Instance.PlayGameEffectsMusic(Sound.sound_11_01, false, 1.5f, 1f, false, null, AudioRolloffMode.Linear);
		this.mShopConfig = kConfig;
		this.mStrBuyScene = commercialScene;
		if (this.mShopConfig != null && ConfigData.Instance.ProductInfoConfigDic.TryGetValue(this.mShopConfig.CostId, out this.mProductConfig))
		{
			ConfigData.Instance.RewardConfigDic.TryGetValue(this.mProductConfig.RewardId, out this.mRewardConfig);
			DsTrack.MyCustomEventFlow(DlogSceneName.exposure.ToString(), this.mStrBuyScene.ToString(), this.mProductConfig.ID.ToString(), this.mProductConfig.CostPrice.ToString());
			if (bGiftBagPageHide)
			{
				// Starts the purchase and closes the page at once; the purchase callback later
				// unpops it again.
				this.OnBuyButtonClick();
				this.NormalClose();
				return;
			}
			string productButtonContent = PriceDisplayMgr.GetProductButtonContent(this.mProductConfig.ID);
			if (string.IsNullOrEmpty(productButtonContent))
			{
				this.UILabel_BuyLabel.text = Mathf.Abs(this.mProductConfig.CostPrice) + "元购买";
			}
			else
			{
				this.UILabel_BuyLabel.text = productButtonContent;
			}
			this.mGiftBagServerConfig = GiftBagMgr.Instance.GetGiftBagServerConfigByID(this.mProductConfig.ID);
			if (this.mGiftBagServerConfig == null || !this.mGiftBagServerConfig.IsBackgroundTextureReady)
			{
				this.NormalClose();
				return;
			}
			Texture2D giftBagTexture = GiftBagMgr.Instance.GetGiftBagTexture(kConfig, 0);
			if (giftBagTexture == null)
			{
				this.NormalClose();
				return;
			}
			this.UITexture_Bg.mainTexture = giftBagTexture;
			if (!SkyNet.IsOperatorVersion())
			{
				this.SetBuyBtnBoxCollider(bHotArea);
			}
		}
		else
		{
			this.NormalClose();
		}
	}

	private void SetBuyBtnBoxCollider(bool isFullScreen)
	{
		BoxCollider component = this.UIButton_Buy.GetComponent<BoxCollider>();
		if (isFullScreen)
		{
			// The full-screen hot area is a 559 by 616 box centered 265 units above the button;
			// otherwise the collider is 248 by 98 at the button's center.
			component.center = new Vector3(0f, 265f, 0f);
			component.size = new Vector3(559f, 616f, 0f);
		}
		else
		{
			component.center = new Vector3(0f, 0f, 0f);
			component.size = new Vector3(248f, 98f, 0f);
		}
	}

	public void OnBuyButtonClick()
	{
		if (this.mProductConfig != null)
		{
			// A bag that is no longer buyable only logs an error, and the page stays open.
			bool flag = GiftBagMgr.Instance.CanBuyGiftBagByBanner(this.mShopConfig.ID);
			if (!flag)
			{
				Debug.LogError("Have Buy This Gift Bag before. ");
				return;
			}
			// When the label reads "已领取", the click closes the page instead of buying.
			if (this.UILabel_BuyLabel.text.CompareTo("已领取") == 0)
			{
				this.OnEscape();
				return;
			}
			// When GiftBagMgr.m_standard equals 4, the purchase is made with bLockThirdPayment set
			// to true.
			bool bLockThirdPayment = GiftBagMgr.m_standard == 4;
			if (bLockThirdPayment)
			{
				this.GiftPurchaseProduct(true);
			}
			else
			{
				this.GiftPurchaseProduct(false);
			}
		}
	}

	private void GiftPurchaseProduct(bool bLockThirdPayment)
	{
		if (this.mProductConfig != null)
		{
			PurchaseUtil.PurchaseProduct(this.mProductConfig, delegate(bool success)
			{
				if (success)
				{
					// The shop id is added without a duplicate check; the list is saved at the end
					// of this callback.
					GDM.getSaveAbleData<GiftBagSaveData>().AlreadyBuyGiftBagIDList.Add(this.mShopConfig.ID);
					// The money flow is logged as a negative amount, using the price rounded up.
					DsTrack.MyMoneyFlow(0, -Mathf.CeilToInt((float)this.mProductConfig.CostPrice), FlowReason.BuyInShop, 99);
					DailyQuestData.Instance.FinishQuest(DAILY_QUEST_TYPE.Addive_Consume_In_Shop, 1f, true);
					// RebornPrivilege and DoubleCoin bags skip the reward display and show the
					// success dialog below instead.
					bool bShowReward = this.mShopConfig.ShopType != SHOP_TYPE.RebornPrivilege && this.mShopConfig.ShopType != SHOP_TYPE.DoubleCoin;
					List<KeyValuePair<int, int>> productRewardFromNet = GiftBagMgr.Instance.GetProductRewardFromNet(this.mProductConfig.ID, false, false);
					if (GiftBagMgr.Instance.IsOwnExtraReward(this.mProductConfig.ID))
					{
						// When the product has an extra reward, ThirdRewardDialog is passed as the
						// callback to grant it after the standard rewards.
						PlayerItemManager.AddItemsByRewardList(productRewardFromNet, FlowReason.BuyInShop, bShowReward, true, new Action(this.ThirdRewardDialog), "物品获得", "确定", false, true, string.Empty);
					}
					else
					{
						PlayerItemManager.AddItemsByRewardList(productRewardFromNet, FlowReason.BuyInShop, bShowReward, true, null, "物品获得", "确定", false, true, string.Empty);
					}
					if (!bShowReward)
					{
						DialogPage.Show(DialogState.Yes, "购买" + this.mShopConfig.ShopName + "成功，快进入游戏试试吧！", "提示", null, "确定", "取消", false);
					}
					// Shop types map to MemberManager indexes: diamond to 0 and gold to 1.
					// RegisterMember saves on its own.
					if (this.mShopConfig.ShopType == SHOP_TYPE.DiamondMember)
					{
						MemberManager.Instance.RegisterMember(0);
					}
					else if (this.mShopConfig.ShopType == SHOP_TYPE.GoldMember)
					{
						MemberManager.Instance.RegisterMember(1);
					}
					EventDispatcher.GameWorld.DispatchEvent("UPDATE_GIFT_SHOP", new object[0]);
					// After unpopping, the main page, if active, is asked to check the next push
					// gift for this shop id.
					UIManager.UnPop(this, delegate
					{
						if (UIManager.IsPageActive(UIPage.MainPage))
						{
							UIManager.Get<MainPage>(UIPage.MainPage).CheckPushGift(this.mShopConfig.ID);
						}
					}, true);
					EventDispatcher.GameWorld.DispatchEvent("UPDATE_SHOP_BANNER", new object[]
					{
						this.mShopConfig.ID
					});
					GDM.Save(SAVE_DATA_TYPE.GiftBagSaveData);
				}
			}, string.Empty, this.mStrBuyScene, SecondComfirmMgr.ShouldShowConfirmDialogByType(SecondConfirmType.EBuyGift), this.m_bCheckVivoPayment, bLockThirdPayment);
		}
	}

	public void ThirdRewardDialog()
	{
		bool bShowReward = this.mShopConfig.ShopType != SHOP_TYPE.RebornPrivilege && this.mShopConfig.ShopType != SHOP_TYPE.DoubleCoin;
		// Fetches the net reward with the second flag set to true and shows it under its own
		// dialog title.
		List<KeyValuePair<int, int>> productRewardFromNet = GiftBagMgr.Instance.GetProductRewardFromNet(this.mProductConfig.ID, true, false);
		PlayerItemManager.AddItemsByRewardList(productRewardFromNet, FlowReason.BuyInShop, bShowReward, true, null, "三方支付额外获得", "确定", false, true, string.Empty);
	}

	public override void Close(bool bShowCloseAnimation, Action kOnCloseSuccess)
	{
		// Recycles the effect and drops the reference so the next Open recreates it.
		SingletonOnAwake<EffectControl>.Instance.RecycleEffect(eEffectType.goumaianniu_EF);
		this.effectCreator = null;
		base.Close(bShowCloseAnimation, delegate
		{
			// The background is released only after the close animation finishes, then unused
			// assets are unloaded before the caller's callback runs.
			this.UITexture_Bg.mainTexture = null;
			Resources.UnloadUnusedAssets();
			if (kOnCloseSuccess != null)
			{
				kOnCloseSuccess();
			}
		});
	}
}
