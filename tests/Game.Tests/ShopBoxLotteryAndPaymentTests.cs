using System;
using GameServerStandIn;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Jobs 8, 9, 10 and 20 as a player drives them: shop and flash sale, mystery boxes, lottery and
/// the operators' payment pop-ups, on prefab placeholders, a fresh save and the SDK stand-in.
/// </summary>
public class ShopBoxLotteryAndPaymentTests
{
    /// <summary>
    /// A fresh player: an empty save folder and no save in GDM's cache, the scene objects the pages
    /// reach (as host/Program.cs builds them), and no purchase waiting from an earlier test.
    /// </summary>
    static void FreshPlayer()
    {
        GameStart.FreshSave("jobsB");
        if (GameObject.Find("SkyNetSDKController") == null)
        {
            new GameObject("SkyNetSDKController").AddComponent<SkyNetSDKController>();
        }
        RunScene.Build();
        SkyNetSDKController.ClearPurchseCallBack();
        // The game controller opens the main page when it starts, and a run left by another test
        // would open its own pages: started, then out of every mode.
        GameController kGame = ISingleton<GameController>.Instance;
        GameStart.Frames(1);
        kGame.ChangeMode(GAME_MODE_TYPE.None);
    }

    /// <summary>
    /// The kit's click on the active object of that name under ui (the nth one), then frames.
    /// </summary>
    static void Click(Component kUI, string strName, int iNth = 1)
    {
        Transform kButton = kUI.GetComponentsInChildren<Transform>().Where(t => t.name == strName).ElementAt(iNth - 1);
        kButton.gameObject.SendMessage("OnClick");
        GameStart.Frames(90);
    }

    static GameData Player
    {
        get { return GDM.getSaveAbleData<GameData>(); }
    }

    [Fact]
    public void SilverBoxOpenedWithDiamondsGivesItsPrizes()
    {
        FreshPlayer();
        // Past the box guide (which gives its own first reward), with one silver box.
        GDM.getSaveAbleData<NewGuideSaveData>().m_bExcutedBoxGuide = true;
        GDM.getSaveAbleData<BoxSaveData>().OwnBoxNum = 1;
        UIManager.Open(UIPage.MysteryBoxPage);
        GameStart.Frames(60);
        CollectedBoxPanel kSilver = UIManager.Get<MysteryBoxPage>(UIPage.MysteryBoxPage).GetComponentInChildren<CollectedBoxPanel>();
        int iDiamond = Player.DiamondNum;

        Click(kSilver, "UIWidget_OpenButton");
        Assert.True(GDM.getSaveAbleData<BoxSaveData>().m_uiSilverBoxOpenTime > ServerTime.Instance.CurrentTimeStamp);
        Click(kSilver, "UIWidget_DiamondOpenButton");

        BoxSaveData kBox = GDM.getSaveAbleData<BoxSaveData>();
        Assert.Equal(0, kBox.OwnBoxNum);
        Assert.Equal(0L, kBox.m_uiSilverBoxOpenTime);
        // 20 diamonds to skip the wait; one of the two prizes may be 10 diamonds.
        Assert.Contains(Player.DiamondNum, new[] { iDiamond - 20, iDiamond - 10 });
    }

    /// <summary>
    /// What the player has of a lottery row's item (a pet: 1 when unlocked).
    /// </summary>
    static int Owned(Cfg_LotteryConfig kRow)
    {
        Cfg_ItemConfig kItem = ConfigData.Instance.ItemConfigDic[kRow.ItemID];
        return kItem.ItemType == PLAYER_ITEM_TYPE.Pet ? (PetUtil.IsPetUnLocked(kItem.ItemValue) ? 1 : 0) : PlayerItemManager.getItemNumById(kRow.ItemID);
    }

    [Fact]
    public void LotteryDrawSpendsTheTicketGivesOnePrizeAndOffersTheRest()
    {
        FreshPlayer();
        // One ticket, and today's free draw used: the draw costs the ticket.
        Player.TicketNum = 1;
        Player.bUseTodayLottery = true;
        Player.LastLotteryUpdateTime = ServerTime.Instance.CurrentTimeStamp;
        UIManager.Open(UIPage.LotteryPage);
        GameStart.Frames(60);
        LotteryPage kPage = UIManager.Get<LotteryPage>(UIPage.LotteryPage);
        int iTicket = ItemUtil.GetItemByType(PLAYER_ITEM_TYPE.Ticket).ID;
        Cfg_LotteryConfig[] kRows = ConfigData.Instance.LotteryConfigDic.Values.ToArray();
        int[] kBefore = kRows.Select(Owned).ToArray();
        int iDraws = Player.LotteryCount;

        Click(kPage, "m_kRollButton");
        // The ticket goes at the tap, while the wheel still turns.
        Assert.True(kPage.mLotteryRoller.bRolling);
        Assert.Equal(0, Player.TicketNum);
        GameStart.Frames(600);

        Assert.False(kPage.mLotteryRoller.bRolling);
        // The saved count of draws, which opens the higher tiers, goes up.
        Assert.Equal(iDraws + 1, Player.LotteryCount);
        // The whole change: the ticket spent and one row's prize (a new player has none of the pets).
        Assert.Contains(kRows, kWon => kRows.Select((r, i) => Owned(r) - kBefore[i] == (r.ItemID == kWon.ItemID ? kWon.ItemNum : 0) - (r.ItemID == iTicket ? 1 : 0)).All(b => b));
        Assert.True(UIManager.Get<LotteryAwardPopUp>(UIPop.LotteryAwardPopUp).gameObject.activeInHierarchy);
    }

    [Fact]
    public void ShopSellsGoodsForGoldAndLeavesAPaidItemUnpaid()
    {
        FreshPlayer();
        UIManager.Open(UIPage.ShopPage);
        GameStart.Frames(60);
        NewShopPage kShop = UIManager.Get<NewShopPage>(UIPage.ShopPage);
        int iGold = Player.GoldNum, iGems = Player.ReviveGemNum, iDiamond = Player.DiamondNum;

        // The gold tab's second item: 3 revive gems for 3000 gold.
        Click(kShop, "UISprite_ShopTabGold");
        Click(kShop, "UISprite_ShopItemButton", 2);
        Assert.Equal(iGold - 3000, Player.GoldNum);
        Assert.Equal(iGems + 3, Player.ReviveGemNum);

        // The diamond tab's first item: 60 diamonds for 6 yuan, confirmed, and the store refuses.
        Click(kShop, "UISprite_ShopTabDiamond");
        Click(kShop, "UISprite_ShopItemButton");
        Click(UIManager.Get<DialogPage>(UIPop.DialogPage), "UISprite_YesButton");
        Assert.Equal("com.game.diamond60", SkyNetPhone.AnswerPendingPurchase());
        GameStart.Frames(10);
        Assert.Null(SkyNetPhone.AnswerPendingPurchase());
        Assert.Equal(iDiamond, Player.DiamondNum);
    }

    [Fact]
    public void OperatorPaymentPopUpsEndInTheStoresRefusal()
    {
        FreshPlayer();
        Cfg_ProductInfoConfig kProduct = ConfigData.Instance.ProductInfoConfigDic[40001];
        bool? bPaid = null;
        // As PurchaseUtil opens it on a vivo build: the vivo pay goes to the store, which refuses.
        VivoPaymentPopup.PurchaseProduct(kProduct, b => bPaid = b);
        GameStart.Frames(30);
        VivoPaymentPopup kVivo = UIManager.Get<VivoPaymentPopup>(UIPop.VivoPaymentPop);
        Click(kVivo, "UISprite_VivoPayment");
        Assert.Equal(kProduct.ProductID, SkyNetPhone.AnswerPendingPurchase());
        GameStart.Frames(60);
        Assert.False(bPaid.Value);
        Assert.False(kVivo.gameObject.activeInHierarchy);

        // The telecom pop-up shows the price and hands the player's choice on to the purchase.
        CTCCPaymentPopup.Show(kProduct.ProductName, kProduct.CostPrice, b => bPaid = b);
        GameStart.Frames(30);
        CTCCPaymentPopup kCtcc = UIManager.Get<CTCCPaymentPopup>(UIPop.CTCCPaymentPopup);
        Assert.Equal("¥6元/次", kCtcc.UILabel_ProductPrice.text);
        Click(kCtcc, "UISprite_NormalPayment");
        Assert.True(bPaid.Value);
    }

    /// <summary>
    /// Runs kAction signed in on a game server stand-in of its own, as the host starts one.
    /// </summary>
    static void WithServer(Action kAction)
    {
        string strServer = GlobalConfig.server_base_url, strResource = GlobalConfig.SERVER_RESOURCE_URL;
        using (GameServer kServer = new GameServer(0))
        {
            kServer.Start();
            GlobalConfig.server_base_url = GlobalConfig.SERVER_RESOURCE_URL = kServer.BaseUrl;
            if (GameObject.Find("ImagePreLoader") == null)
            {
                new GameObject("ImagePreLoader").AddComponent<ImagePreLoader>();
            }
            try
            {
                Assert.True(SkyNetPhone.SignIn(kServer.BaseUrl));
                kAction();
            }
            finally
            {
                GlobalConfig.server_base_url = strServer;
                GlobalConfig.SERVER_RESOURCE_URL = strResource;
            }
        }
    }

    /// <summary>
    /// Frames until bDone holds (a server's answer came), at most 10 s.
    /// </summary>
    static void FramesUntil(Func<bool> bDone)
    {
        for (DateTime end = DateTime.UtcNow.AddSeconds(10); !bDone() && DateTime.UtcNow < end; System.Threading.Thread.Sleep(1))
        {
            Engine.Frame();
        }
    }

    [Fact]
    public void GiftBagFromTheServerOpensItsPopUpAndStaysUnpaid()
    {
        FreshPlayer();
        // Sign-in starts the gift bags: their server configs, then their images.
        WithServer(() =>
        {
            Cfg_ShopConfig kNovice = ConfigData.Instance.ShopConfigDic[30030];
            FramesUntil(() => GiftBagMgr.Instance.GetGiftBagServerConfigByID(kNovice.CostId) != null && GiftBagMgr.Instance.GetGiftBagServerConfigByID(kNovice.CostId).IsBackgroundTextureReady);

            NewGiftBagPopUp kGift = UIManager.Get<NewGiftBagPopUp>(UIPop.GiftBagPage);
            Assert.True(kGift.CanOpen(kNovice, COMMERCIAL_BUY_SCENE.PagePush));
            UIManager.Pop(UIPop.GiftBagPage);
            GameStart.Frames(30);
            Assert.Equal("1元购买", kGift.UILabel_BuyLabel.text);
            Click(kGift, "UISprite_Buy");
            Click(UIManager.Get<DialogPage>(UIPop.DialogPage), "UISprite_YesButton");
            Assert.Equal("com.game.novicegift", SkyNetPhone.AnswerPendingPurchase());
            GameStart.Frames(10);
            Assert.DoesNotContain(kNovice.ID, GDM.getSaveAbleData<GiftBagSaveData>().AlreadyBuyGiftBagIDList);
        });
    }

    [Fact]
    public void RechargeRewardAsksTheSamePhoneNumberTwiceAndTheServerHasNoPaidOrder()
    {
        FreshPlayer();
        WithServer(() =>
        {
            UIManager.Pop(UIPop.RechargeInputPhonePop, () => UIManager.Get<RechargeInputPhonePop>(UIPop.RechargeInputPhonePop).Show(new RechargeAwardConfig { orderId = "1", productId = 40001 }));
            GameStart.Frames(30);
            RechargeInputPhonePop kPop = UIManager.Get<RechargeInputPhonePop>(UIPop.RechargeInputPhonePop);
            kPop.UIInput_InputItem1.value = "1380013800";
            Click(kPop, "UISprite_YesButton");
            Assert.Equal("请输入11位手机号码", kPop.UILabel_WrongTips.text);
            kPop.UIInput_InputItem1.value = "13800138000";
            kPop.UIInput_InputItem2.value = "13800138001";
            Click(kPop, "UISprite_YesButton");
            Assert.Equal("两次输入的手机号码不一致", kPop.UILabel_WrongTips.text);

            // No order was ever paid: the billing stand-in never pays.
            kPop.UIInput_InputItem2.value = "13800138000";
            kPop.UILabel_WrongTips.text = string.Empty;
            Click(kPop, "UISprite_YesButton");
            FramesUntil(() => kPop.UILabel_WrongTips.text.Length > 0);
            Assert.Equal("领取失败，错误码：7014", kPop.UILabel_WrongTips.text);
        });
    }
}
