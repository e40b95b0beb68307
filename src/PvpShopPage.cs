/*
 * Builds the PVP shop page. Init adds the top bar and points its back button at this page, then
 * clones a template row once for each shop config entry and lays them out in the table. Escape and
 * the top bar back button both return to the previous page.
 */
using DragonU3DSDK;
using DragonU3DSDK.Asset_Management;
using UnityEngine;
public partial class PvpShopPage : PvpShopPageDetail
{
    public override int BaseUISettingState
    {
        get
        {
            return BASE_UI_SETTING_STATE.UseBoxCollider |
                   BASE_UI_SETTING_STATE.UseBlackMask;
        }
    }

    public override void Init()
    {
        base.Init();
        //添加顶栏功能
        GameObject obj = NGUIUtils.AddChild(gameObject, "Prefabs/UI/Pvp/PvpShopTop");
        if (obj != null)
        {
            var pvpShopTop = obj.GetComponent<PvpShopTop>();
            pvpShopTop.BackButtonClickAction = this.OnShopTopBackButtonClick;
        }

        for (int i = 0; i < ConfigData.Instance.PvpShopConfigList.Count; i++)
        {
            GameObject rewardItem = NGUIUtils.AddChild(UITable_RewardTable.gameObject, UISprite_PvpRewardItemUI.gameObject);
            PvpRewardItem reward = rewardItem.AddComponent<PvpRewardItem>();
            reward.Init(ConfigData.Instance.PvpShopConfigList[i]);
        }
        // The template is hidden only after every clone is made, so the clones keep its earlier
        // active state.
        UISprite_PvpRewardItemUI.gameObject.SetActive(false);
        UITable_RewardTable.Reposition();

        // The point shop button is wired only outside the operator version.
        if (!SkyNet.IsOperatorVersion())
        {
            AddUIClickEvent(UIButton_PointShop.gameObject, OnPointShopButtonClick);
        }
    }

    public override void OnEscape()
    {
        base.OnEscape();
        UIManager.OpenPrePage();
    }

    public override void OnShopTopBackButtonClick()
    {
        base.OnShopTopBackButtonClick();
        UIManager.OpenPrePage();
    }

    private void OnPointShopButtonClick(GameObject go)
    {
        UIManager.Open(UIPage.PointShopPage);
    }
}
