/*
 * Point-shop page. Init builds the top bar, one reward cell per point-shop config row and three
 * lottery buttons, and subscribes to the lucky-draw data event. Each Open asks LuckDrawMgr to sync
 * server data and hides the lottery area behind a loading label. When GET_LUCKDRAW_DATA_SUCCESS
 * arrives, OnGetLuckDrawDataSuccess swaps them back. Open relies on LotteryParent having been
 * found in Init.
 */
using System;
using UnityEngine;

public class PointShopPage : PointShopPageDetail
{
    GameObject LotteryParent;

    public override int BaseUISettingState
    {
        get { return BASE_UI_SETTING_STATE.UseBoxCollider | BASE_UI_SETTING_STATE.UseBlackMask; }
    }

    public override void Init()
    {
        base.Init();

        GameObject shopGo = NGUIUtils.AddChild(this.gameObject, "Prefabs/UI/Pvp/PvpShopTop");
        LotteryParent     = NGUIUtils.FindGameObject(this.gameObject, "LotteryParent");
        if(shopGo != null)
        {
            PvpShopTop shopTop = shopGo.GetComponent<PvpShopTop>();
            // The top bar's back button closes this page through the same override path that
            // Escape uses.
            shopTop.BackButtonClickAction = OnShopTopBackButtonClick;
        }

        for(int i = 0; i < ConfigData.Instance.PointShopConfigList.Count; i++)
        {
            // Each cell is a copy of the template sprite, so the template is hidden only after the
            // loop, and the table is repositioned once all copies exist.
            GameObject go = NGUIUtils.AddChild(UITable_RewardTable.gameObject, UISprite_PointRewardItemUI.gameObject);
            PointRewardItem item = go.AddComponent<PointRewardItem>();
            item.Init(ConfigData.Instance.PointShopConfigList[i]);
        }

        UISprite_PointRewardItemUI.gameObject.SetActive(false);

        UITable_RewardTable.Reposition();

        AddUIClickEvent(UIButton_LotteryButton1.gameObject, OnLotteryButtonClick1);
        AddUIClickEvent(UIButton_LotteryButton2.gameObject, OnLotteryButtonClick2);
        AddUIClickEvent(UIButton_LotteryButton3.gameObject, OnLotteryButtonClick3);

        // This is registered here and unregistered in OnDestroy, so the handler does not outlive
        // the page.
        EventDispatcher.GameWorld.Regist("GET_LUCKDRAW_DATA_SUCCESS", OnGetLuckDrawDataSuccess);
    }

    public override void OnEscape()
    {
        base.OnEscape();
        UIManager.CloseCurrentPage();
    }

    public override void OnShopTopBackButtonClick()
    {
        base.OnShopTopBackButtonClick();
        UIManager.CloseCurrentPage();
    }

    public override void Open(bool bShowOpenAnimation, Action kOnOpenSuccess)
    {
        SingleTon<LuckDrawMgr>.Instance.SyncServerData();
        UILabel_Loading.gameObject.SetActive(true);
        LotteryParent.SetActive(false);
        base.Open(bShowOpenAnimation, kOnOpenSuccess);
    }

    object OnGetLuckDrawDataSuccess(params object[] objs)
    {
        UILabel_Loading.gameObject.SetActive(false);
        LotteryParent.SetActive(true);
        return null;
    }

    void OnDestroy()
    {
        EventDispatcher.GameWorld.UnRegist("GET_LUCKDRAW_DATA_SUCCESS", OnGetLuckDrawDataSuccess);
    }

    void OnLotteryButtonClick1()
    {
        // The three lottery buttons differ only in the number passed to LuckDrawPage.Show, which
        // runs once that page has opened.
        UIManager.Open(global::UIPage.LuckDrawPage, () =>
        {
            UIManager.Get<LuckDrawPage>(global::UIPage.LuckDrawPage).Show(1);
        });
    }

    void OnLotteryButtonClick2()
    {
        UIManager.Open(global::UIPage.LuckDrawPage, () =>
        {
            UIManager.Get<LuckDrawPage>(global::UIPage.LuckDrawPage).Show(2);
        });
    }

    void OnLotteryButtonClick3()
    {
        UIManager.Open(global::UIPage.LuckDrawPage, () =>
        {
            UIManager.Get<LuckDrawPage>(global::UIPage.LuckDrawPage).Show(3);
        });
    }
}
