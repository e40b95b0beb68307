using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// What the sign-in loads (SkyNetSDKController's login handlers) brings to a player past the guide:
/// the free draw on the main page, the notice and the sign-in that the main page pops, the day's
/// dragon coins spent in the duel shop, the letters activity, and the gift bag and the offer on a
/// shortfall.
/// </summary>
public class SignInLoadsTests : System.IDisposable
{
    static string s_strPlayer;

    /// <summary>
    /// The start (GameStart) on a fresh save past the guide, the first time, with a phone of its
    /// own; then the phone's answer to its sign-in, as at each start of the game.
    /// </summary>
    static void Start()
    {
        if (s_strPlayer == null)
        {
            GameStart.FreshSave("signin");
            GameStart.Run();
            NewGuideSaveData kGuide = GDM.getSaveAbleData<NewGuideSaveData>();
            kGuide.m_bExcutedOperateGuide = kGuide.m_bExcutedBoxGuide = kGuide.m_bExcutedBuildHouseGuide = kGuide.m_bExcuteBuildAltarGuide = true;
            s_strPlayer = GameStart.Server.State.Login("signin-phone");
        }
        GlobalConfig.server_base_url = GlobalConfig.SERVER_RESOURCE_URL = GameStart.Server.BaseUrl;
        SkyNetSDKController.Instance.onLogin(s_strPlayer);
    }

    public void Dispose()
    {
        SkyNetSDKController.PlayerId = GameStart.PlayerId;
    }

    static void OpenMainPage()
    {
        UIManager.Open(UIPage.MainPage);
        for (int i = 0; i < 5; i++)
        {
            Engine.Frame();
        }
    }

    static void Click(Component ui, string strName)
    {
        GameObject go = NGUIUtils.FindGameObject(ui.gameObject, strName);
        Assert.True(go != null && go.activeInHierarchy, strName);
        go.SendMessage("OnClick");
        Engine.Frame();
    }

    static string[] Labels(Component ui)
    {
        return ui.GetComponentsInChildren<UILabel>().Select(l => l.text).ToArray();
    }

    [Fact]
    public void TheMainPageShowsTheFreeDraw()
    {
        Start();
        GameStart.RunUntil(() => LotteryMgr.Activitying && LotteryMgr.FreeActivitying);
        OpenMainPage();
        Click(Object.FindObjectOfType<UnLockedMainPage>(), "UIWidget_FLotteryPageButton");
        Assert.Contains("免费抽奖", Labels(UIManager.Get<LotteryPage>(UIPage.LotteryPage)));
    }

    [Fact]
    public void TheMainPagePopsTheNotice()
    {
        Start();
        NoticeManager.isOpened = false; // shown once a run: an earlier test's main page may have shown it
        GameStart.RunUntil(() => NoticeManager.Activitying && NoticeMessageData.Instance.IsBackgroundTextureReady);
        OpenMainPage();
        Assert.True(UIManager.Get<NoticeDialogPopUp>(UIPop.NoticeDialogPopUp).gameObject.activeSelf);
    }

    [Fact]
    public void TheMainPagePopsTheSignInAfterTheNotice()
    {
        Start();
        NoticeManager.isOpened = true; // the notice, before it in the start-up order, seen already
        GameStart.RunUntil(() => NewSignNet.bIsActive && NewSignNet.signInfo.mSignData.canGet == 1);
        OpenMainPage();
        Assert.True(UIManager.Get<SignPopUp>(UIPop.SignPopUp).gameObject.activeSelf);
    }

    [Fact]
    public void TheDaysDragonCoinsBuyInTheDuelShop()
    {
        Start();
        Cfg_PvpShopConfig kGood = ConfigData.Instance.PvpShopConfigDic.Values.Where(c => c.CostType == CurrencyType.DragonCoin).OrderBy(c => c.Cost).First();
        GameStart.RunUntil(() => PVPManager.SaveData.DragonCoin >= kGood.Cost);
        int iCoins = PVPManager.SaveData.DragonCoin;
        int iHeld = PlayerItemManager.getItemNumById(kGood.ItemID);
        UIManager.Open(UIPage.PvpShopPage);
        Engine.Frame();
        Click(UIManager.Get<PvpShopPage>(UIPage.PvpShopPage).GetComponentsInChildren<PvpRewardItem>().First(i => Labels(i).Contains(kGood.Name)), "UISprite_Exchange");
        GameStart.RunUntil(() => PVPManager.SaveData.DragonCoin == iCoins - kGood.Cost);
        Assert.Equal(iHeld + kGood.Num, PlayerItemManager.getItemNumById(kGood.ItemID));
    }

    [Fact]
    public void TheActivityPageShowsTheFirstCharactersLetters()
    {
        Start();
        GameStart.RunUntil(() => ActivityManager.HasActivity);
        UIManager.Pop(UIPop.ActivityPage);
        Engine.Frame();
        CollectLetterPanel kLetters = Object.FindObjectOfType<CollectLetterPanel>();
        Assert.False(kLetters.UILabel_NotActivityTips.gameObject.activeSelf);
        Assert.Equal(ConfigData.Instance.CharacterConfigList[0].Name, kLetters.UILabel_CharacterName.text);
    }

    [Fact]
    public void ADiamondShortfallOffersAGiftBagThenTheDiamonds()
    {
        Start();
        GameStart.RunUntil(() => GiftBagMgr.Instance.ExistPopUpGiftPage("GemDispPage") != null);
        Cfg_ItemConfig kDiamond = PlayerItemManager.GetItemConfigByItemType(PLAYER_ITEM_TYPE.Diamond);
        PlayerItemManager.MinusItem(kDiamond, PlayerItemManager.getItemNumById(kDiamond.ID) + 100, true, false);
        Engine.Frame();
        NewGiftBagPopUp kGift = UIManager.Get<NewGiftBagPopUp>(UIPop.GiftBagPage);
        Assert.True(kGift.gameObject.activeSelf);
        Click(kGift, "UISprite_CloseButton");
        Assert.Contains(Labels(UIManager.Get<DialogPage>(UIPop.DialogPage)), l => l.StartsWith("当前钻石不足"));
    }

    [Fact]
    public void AGoldShortfallWhoseGiftBagIsClosedEndsAtTheStoreAndSpendsNothing()
    {
        Start();
        GameStart.RunUntil(() => GiftBagMgr.Instance.ExistPopUpGiftPage("CoinDispPage") != null);
        GameData kData = GDM.getSaveAbleData<GameData>();
        kData.GoldNum = 1505;
        int iGems = kData.ReviveGemNum;
        UIManager.Open(UIPage.ShopPage);
        GameStart.Frames(60);
        NewShopPage kShop = UIManager.Get<NewShopPage>(UIPage.ShopPage);
        Click(kShop, "UISprite_ShopTabGold");
        // The gold tab's second item: 3 revive gems for 3000 gold.
        kShop.GetComponentsInChildren<Transform>().Where(t => t.name == "UISprite_ShopItemButton").ElementAt(1).SendMessage("OnClick");
        Engine.Frame();
        NewGiftBagPopUp kGift = UIManager.Get<NewGiftBagPopUp>(UIPop.GiftBagPage);
        Assert.True(kGift.gameObject.activeSelf);
        Click(kGift, "UISprite_CloseButton");
        DialogPage kDialog = UIManager.Get<DialogPage>(UIPop.DialogPage);
        Assert.Contains(Labels(kDialog), l => l.StartsWith("当前金币不足"));
        Click(kDialog, "UISprite_YesButton");
        Assert.Equal("com.game.gold10000", SkyNetPhone.AnswerPendingPurchase());
        Engine.Frame();
        Assert.Equal(1505, kData.GoldNum);
        Assert.Equal(iGems, kData.ReviveGemNum);
    }
}
