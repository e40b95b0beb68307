/*
 * Builds and drives the shop page. Init creates one shop entry for each shop config that passes
 * CanShowShopItem, and OnShopTypeButtonClick shows the entries of the selected diamond, gold or
 * gift-bag tab. CurShopType is the shared state: tab clicks, the CHAGE_SHOP_TAB event and Open all
 * set it through OnShopTypeButtonClick, and OnUpdateBanner and OnGiftBannerClick read it to choose
 * banner slot 0, 1 or 2. Open sets the three banner textures from the gift-bag manager, while the
 * scene's default textures are kept in Init and restored on close. Gift-shop and banner updates
 * arrive as game-world events registered in InitEvent.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class NewShopPage : NewShopPageDetail
{
    /// <summary>
    /// Banner configs for the shop window, indexed by tab: 0 diamond, 1 gold, 2 gift bag. Open
    /// reads all three slots.
    /// </summary>
    private GiftBagServerConfig[] BannerGsc = null;
    /// <summary>
    /// Gift-bag popup settings for the supermarket page; its id list decides which shop configs
    /// other than gold and diamond get an entry.
    /// </summary>
    private GiftBagPopUpCfg mShopGiftbagShowCfg;
    /// <summary>
    /// Textures the three banner widgets had in the scene, captured in Init and put back on close.
    /// </summary>
    private Texture[] m_arrDefaultBannerTexture;
    private SHOP_TYPE CurShopType;
    [SerializeField]
    public Transform NewShopItem_NewShopItem;
    /// <summary>
    /// Entries whose Init succeeded; only these are shown or hidden on tab changes.
    /// </summary>
    private List<NewShopItem> ShopItemUIList = new List<NewShopItem>();
    /// <summary>
    /// Scratch list of gift-bag shop types already shown during one tab refresh, so that at most
    /// one entry of each type is shown.
    /// </summary>
    private List<SHOP_TYPE> TypeList = new List<SHOP_TYPE>();

    public override int BaseUISettingState
    {
        get
        {
            return BASE_UI_SETTING_STATE.ShowTopShopUI | BASE_UI_SETTING_STATE.UseBoxCollider;
        }
    }

    public override void Init()
    {
        base.Init();
        // The template stays hidden; copies of it are added under the table below.
        NewShopItem_NewShopItem.gameObject.SetActive(false);
        BannerGsc = GiftBagMgr.Instance.InitBanner(eGiftBagInWindows.ShopGift);
        // Must be loaded before the loop because CanShowShopItem reads it; if it is missing, only
        // gold and diamond entries are created.
        mShopGiftbagShowCfg = GiftBagMgr.Instance.GetGiftBagPopUpCfgByPageName(eGiftBagInWindows.SupermarketPage.ToString());
        if (mShopGiftbagShowCfg == null || mShopGiftbagShowCfg.GiftBagConfigIDList == null || mShopGiftbagShowCfg.GiftBagConfigIDList.Count == 0)
        {
            Debug.LogError((object) "mShopGiftbagShowCfg null");
        }
        for (int index = 0; index < ConfigData.Instance.ShopConfigList.Count; ++index)
        {
            Cfg_ShopConfig shopConfig = ConfigData.Instance.ShopConfigList[index];
            if (!string.IsNullOrEmpty(shopConfig.ShopName) && this.CanShowShopItem(shopConfig))
            {
                GameObject go = NGUIUtils.AddChild(this.UITable_ShopTable.gameObject, this.NewShopItem_NewShopItem.gameObject);
                NewShopItem component = go.GetComponent<NewShopItem>();
                // An entry whose Init returns false is left inactive and is not tracked, so no tab
                // change ever shows it.
                bool flag = component.Init(ConfigData.Instance.ShopConfigList[index]);
                if (flag)
                    this.ShopItemUIList.Add(component);
                NGUITools.SetActive(go.gameObject, flag ? true : false);
            }
        }
        this.InitEvent();
        // Captured here so Close can put these back after a downloaded banner texture has been
        // shown.
        this.m_arrDefaultBannerTexture = new Texture[3];
        this.m_arrDefaultBannerTexture[0] = this.UITexture_AdBanner1.mainTexture;
        this.m_arrDefaultBannerTexture[1] = this.UITexture_AdBanner2.mainTexture;
        this.m_arrDefaultBannerTexture[2] = this.UITexture_AdBanner3.mainTexture;
    }

    private bool CanShowShopItem(Cfg_ShopConfig kShopConfig)
    {
        // In operator builds, entries whose cost product uses third-party payment are hidden, gold
        // and diamond ones included.
        if (SkyNet.IsOperatorVersion())
        {
            int costId = kShopConfig.CostId;
            Cfg_ProductInfoConfig productInfoById = Cfg_ProductInfoConfig.GetProductInfoById(costId);
            if (productInfoById != null && productInfoById.ThirdPayment)
            {
                return false;
            }
        }

        // Gold and diamond entries are always listed; any other entry is listed only if its ID is
        // in the gift-bag popup list.
        if (kShopConfig.ShopType == SHOP_TYPE.GoldShop || kShopConfig.ShopType == SHOP_TYPE.DiamondShop)
        {
            return true;
        }
        else if (this.mShopGiftbagShowCfg != null && this.mShopGiftbagShowCfg.GiftBagConfigIDList != null && this.mShopGiftbagShowCfg.GiftBagConfigIDList.Contains(kShopConfig.ID))
        {
            return true;
        }
        return false;
    }

    public void InitEvent()
    {
        this.AddUIClickEvent(this.UIButton_ShopTabDiamond.gameObject, new Action<GameObject>(this.OnShopTypeButtonClick));
        this.AddUIClickEvent(this.UIButton_ShopTabGold.gameObject, new Action<GameObject>(this.OnShopTypeButtonClick));
        this.AddUIClickEvent(this.UIButton_ShopTabGiftbag.gameObject, new Action<GameObject>(this.OnShopTypeButtonClick));
        this.AddUIClickEvent(this.UIButton_AdBannerBtn.gameObject, new Action<GameObject>(this.OnGiftBannerClick));
        EventDispatcher.GameWorld.Regist("UPDATE_GIFT_SHOP", new MyEventHandler(this.OnUpdateGiftShop));
        EventDispatcher.GameWorld.Regist("CHAGE_SHOP_TAB", new MyEventHandler(this.OnChangeShopTab));
        EventDispatcher.GameWorld.Regist("UPDATE_SHOP_BANNER", new MyEventHandler(this.OnUpdateBanner));
    }

    public override void Open(bool bShowOpenAnimation, Action kOnOpenSuccess)
    {
        if (this.BannerGsc != null)
        {
            // Reads slots 0 to 2, so the banner array must hold at least three entries; a missing
            // slot or texture falls back to the scene default.
            Texture2D banner1 = this.BannerGsc[0] == null ? null : this.BannerGsc[0].GetBannerTexture;
            this.UITexture_AdBanner1.mainTexture = banner1 != null ? banner1 : this.m_arrDefaultBannerTexture[0];
            Texture2D banner2 = this.BannerGsc[1] == null ? null : this.BannerGsc[1].GetBannerTexture;
            this.UITexture_AdBanner2.mainTexture = banner2 != null ? banner2 : this.m_arrDefaultBannerTexture[1];
            Texture2D banner3 = this.BannerGsc[2] == null ? null : this.BannerGsc[2].GetBannerTexture;
            this.UITexture_AdBanner3.mainTexture = banner3 != null ? banner3 : this.m_arrDefaultBannerTexture[2];
            this.OnUpdateBanner();
        }
        else
        {
            Debug.LogError((object) "BannerGsc is null");
        }
        // The caller's callback is wrapped so that a null one is skipped.
        base.Open(bShowOpenAnimation, () =>
        {
            if (kOnOpenSuccess != null)
                kOnOpenSuccess();
        });
        // Reselects the current tab by passing CurShopType as its number. OnChangeShopTab maps 0,
        // 1 and 2 to the diamond, gold and gift-bag tabs and any other number to diamond.
        this.OnChangeShopTab(this.CurShopType);
        this.UITable_ShopTable.Reposition();
    }

    public override void Close(bool bShowCloseAnimation, Action kOnCloseSuccess)
    {
        base.Close(bShowCloseAnimation, () =>
        {
            // Runs after the close animation. The defaults are put back before unused assets are
            // unloaded, so these widgets no longer hold the banner textures.
            this.UITexture_AdBanner1.mainTexture = this.m_arrDefaultBannerTexture[0];
            this.UITexture_AdBanner2.mainTexture = this.m_arrDefaultBannerTexture[1];
            this.UITexture_AdBanner3.mainTexture = this.m_arrDefaultBannerTexture[2];
            Resources.UnloadUnusedAssets();
            if (kOnCloseSuccess == null)
                return;
            kOnCloseSuccess();
        });
    }

    private object OnUpdateGiftShop(params object[] objs)
    {
        // Only the gift-bag tab is rebuilt, since its entries depend on ShouldShow; gold and
        // diamond tabs are left as they are.
        if (this.CurShopType != SHOP_TYPE.GoldShop && this.CurShopType != SHOP_TYPE.DiamondShop)
            this.OnShopTypeButtonClick(this.UIButton_ShopTabGiftbag.gameObject);
        this.OnUpdateBanner();
        return (object) null;
    }

    private object OnUpdateBanner(params object[] objs)
    {
        // Banners are fetched again on each call, so this picks up textures that became ready
        // after Open.
        this.BannerGsc = GiftBagMgr.Instance.InitBanner(eGiftBagInWindows.ShopGift);
        if (this.BannerGsc == null)
            return (object) null;
        // Maps the tab to its banner slot: diamond 0, gold 1, anything else 2.
        int index = this.CurShopType == SHOP_TYPE.DiamondShop ? 0 : (this.CurShopType == SHOP_TYPE.GoldShop ? 1 : 2);
        // Both buttons start hidden and stay hidden unless the banner's texture is ready and it
        // has a non-empty description.
        NGUITools.SetActive(this.UIButton_AdBannerBtn.gameObject, false);
        NGUITools.SetActive(this.UISprite_AdBannerBtnGray.gameObject, false);
        if (this.BannerGsc[index] != null && this.BannerGsc[index].IsBannerTextureReady && this.BannerGsc[index].descr != null)
        {
            string descr = this.BannerGsc[index].descr;
            if (descr != string.Empty)
            {
                // A description equal to either of the two fixed status texts shows the grey
                // button; any other text shows the clickable one. Both labels get the text, so
                // either button reads the same.
                bool flag = (descr == "已购买" || descr == "已领取");
                NGUITools.SetActive(this.UISprite_AdBannerBtnGray.gameObject, flag ? true : false);
                NGUITools.SetActive(this.UIButton_AdBannerBtn.gameObject, flag ? false : true);
                this.UILabel_LabelGray.text = descr;
                this.UILabel_Label.text = descr;
            }
        }
        return (object) null;
    }

    private object OnChangeShopTab(params object[] objs)
    {
        if (objs.Length > 0)
        {
            // objs[0] is unboxed as an int, so the sender must pass an int or an int-based enum.
            // With no arguments nothing changes.
            int num = (int) objs[0];
            if (num == 0)
                this.OnShopTypeButtonClick(this.UIButton_ShopTabDiamond.gameObject);
            else if (num == 1)
                this.OnShopTypeButtonClick(this.UIButton_ShopTabGold.gameObject);
            else if (num == 2)
                this.OnShopTypeButtonClick(this.UIButton_ShopTabGiftbag.gameObject);
            else
                this.OnShopTypeButtonClick(this.UIButton_ShopTabDiamond.gameObject);
        }
        return (object) null;
    }

    private void OnGiftBannerClick(GameObject go)
    {
        // Buys the banner gift bag in the current tab's slot and logs the click; if CurShopType is
        // none of the three tabs, nothing happens.
        if (this.CurShopType == SHOP_TYPE.DiamondShop)
        {
            GiftBagMgr.Instance.BuyGiftBagByBanner(eGiftBagInWindows.ShopGift, 0);
            DsTrack.Click(DlogSceneName.ShopPage, DlogButtonName.OnClickDiamondBanner, string.Empty);
        }
        else if (this.CurShopType == SHOP_TYPE.GoldShop)
        {
            GiftBagMgr.Instance.BuyGiftBagByBanner(eGiftBagInWindows.ShopGift, 1);
            DsTrack.Click(DlogSceneName.ShopPage, DlogButtonName.OnClickGoldBanner, string.Empty);
        }
        else if (this.CurShopType == SHOP_TYPE.GiftBagShop)
        {
            GiftBagMgr.Instance.BuyGiftBagByBanner(eGiftBagInWindows.ShopGift, 2);
            DsTrack.Click(DlogSceneName.ShopPage, DlogButtonName.OnClickPackageBanner, string.Empty);
        }
    }

    private void SetTabActive(int tabIndex)
    {
        // Shows the highlight background and banner of one tab and hides those of the other two;
        // an index outside 0 to 2 hides all six.
        NGUITools.SetActive(this.UISprite_ShopTabDiamondBg.gameObject, tabIndex == 0 ? true : false);
        NGUITools.SetActive(this.UISprite_ShopTabGoldBg.gameObject, tabIndex == 1 ? true : false);
        NGUITools.SetActive(this.UISprite_ShopTabGiftbagBg.gameObject, tabIndex == 2 ? true : false);
        NGUITools.SetActive(this.UITexture_AdBanner1.gameObject, tabIndex == 0 ? true : false);
        NGUITools.SetActive(this.UITexture_AdBanner2.gameObject, tabIndex == 1 ? true : false);
        NGUITools.SetActive(this.UITexture_AdBanner3.gameObject, tabIndex == 2 ? true : false);
    }

    private void OnShopTypeButtonClick(GameObject go)
    {
        // All three tab buttons are re-enabled and the chosen one is then disabled, so it reads as
        // selected. A GameObject that matches no tab leaves CurShopType unchanged but still
        // refreshes the list.
        this.TypeList.Clear();
        this.UIButton_ShopTabDiamond.isEnabled = true;
        this.UIButton_ShopTabGold.isEnabled = true;
        this.UIButton_ShopTabGiftbag.isEnabled = true;
        if (go == this.UIButton_ShopTabDiamond.gameObject)
        {
            this.CurShopType = SHOP_TYPE.DiamondShop;
            this.UIButton_ShopTabDiamond.isEnabled = false;
            this.SetTabActive(0);
        }
        else if (go == this.UIButton_ShopTabGold.gameObject)
        {
            this.CurShopType = SHOP_TYPE.GoldShop;
            this.UIButton_ShopTabGold.isEnabled = false;
            this.SetTabActive(1);
        }
        else if (go == this.UIButton_ShopTabGiftbag.gameObject)
        {
            this.CurShopType = SHOP_TYPE.GiftBagShop;
            this.UIButton_ShopTabGiftbag.isEnabled = false;
            this.SetTabActive(2);
        }
        using (List<NewShopItem>.Enumerator enumerator = this.ShopItemUIList.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                NewShopItem current = enumerator.Current;
                // Gift-bag entries appear only on the gift-bag tab, only if ShouldShow passes, and
                // only the first one of each ShopType. For example, two eligible entries of the
                // same type give one visible entry, and the second is hidden.
                if (current.isGiftBag)
                {
                    if (this.CurShopType == SHOP_TYPE.GiftBagShop)
                    {
                        if (current.ShouldShow())
                        {
                            if (this.TypeList.Contains(current.shopConfig.ShopType))
                            {
                                current.gameObject.SetActive(false);
                            }
                            else
                            {
                                current.gameObject.SetActive(true);
                                current.UpdateUI();
                                this.TypeList.Add(current.shopConfig.ShopType);
                            }

                        }
                        else
                        {
                            current.gameObject.SetActive(false);
                        }
                    }
                    else
                    {
                        current.gameObject.SetActive(false);
                    }
                }
                else if (current.shopConfig.ShopType == this.CurShopType || current.shopConfig.ShopType != SHOP_TYPE.GoldShop && current.shopConfig.ShopType != SHOP_TYPE.DiamondShop && this.CurShopType == SHOP_TYPE.GiftBagShop)
                {
                    // A non-gift-bag entry shows when its type matches the tab; on the gift-bag
                    // tab, any type other than gold or diamond also shows.
                    current.gameObject.SetActive(true);
                    current.UpdateUI();
                }
                else
                {
                    current.gameObject.SetActive(false);
                }
            }
        }
        // Cleared again so that no type list carries into the next refresh.
        this.TypeList.Clear();
        // Hiding entries changes the layout, so the table is repositioned and the scroll view
        // reset before the new tab's banner is updated.
        this.UITable_ShopTable.Reposition();
        this.UIScrollView_ScrollView.ResetPosition();
        this.OnUpdateBanner();
    }

    public override void OnShopTopBackButtonClick()
    {
        base.OnShopTopBackButtonClick();
        // Goes to the main page when that was the previous page, otherwise to whatever page came
        // before. ShopTabTop sets the previous page to the main page when it opens the shop from a
        // result page.
        if (UIManager.m_kPrePageUI is MainPage)
            UIManager.Open(UIPage.MainPage, (Action) null);
        else
            UIManager.OpenPrePage((Action) null);
    }

    public override void OnEscape()
    {
        // Escape leaves the page the same way as the top bar's back button.
        base.OnEscape();
        if (UIManager.m_kPrePageUI is MainPage)
            UIManager.Open(UIPage.MainPage, (Action) null);
        else
            UIManager.OpenPrePage((Action) null);
    }
}
