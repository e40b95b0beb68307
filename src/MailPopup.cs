/*
 * Shows the recharge awards held by RechargeAwardManager as mail items in a grid, and shows a tip
 * when there are none. Open fills the list and subscribes UpdateMailList to the award event, so
 * the list rebuilds whenever an award arrives while the popup is open. Close removes that handler
 * before the base close runs. Init hides the item sprite that UpdateItem receives as its template
 * and wires the close button.
 */
using UnityEngine;
using System.Collections.Generic;

public class MailPopup : MailPopupDetail
{
    private List<MailItemUI> m_arrMailItemList = new List<MailItemUI>();

    public override void Init()
    {
        base.Init();

        NGUITools.SetActive(UISprite_MailItem.gameObject, false);

        AddUIClickEvent(UISprite_CloseButton.gameObject, NormalClose);
    }

    public override void Open(bool bShowOpenAnimation, System.Action kOnOpenSuccess)
    {
        base.Open(bShowOpenAnimation, kOnOpenSuccess);

        UpdateMailList();

        RechargeAwardManager.m_kActOnGetRechargeAward += UpdateMailList;
    }

    private void UpdateMailList()
    {
        NGUITools.SetActive(UISprite_NotMailTips.gameObject, RechargeAwardManager.RechargeAwardCount <= 0);
        UIUpdateItemUtility.UpdateItem<RechargeAwardConfig, MailItemUI>(RechargeAwardManager.RechargeAwardList, m_arrMailItemList, UISprite_MailItem.gameObject, UIGrid_Grid.transform, UIGrid_Grid);
    }

    public override void Close(bool bShowCloseAnimation, System.Action kOnCloseSuccess)
    {
        RechargeAwardManager.m_kActOnGetRechargeAward -= UpdateMailList;
        base.Close(bShowCloseAnimation, kOnCloseSuccess);
    }

    public override void OnEscape()
    {
        base.OnEscape();

        NormalClose();
    }

    public override int BaseUISettingState
    {
        get
        {
            return BASE_UI_SETTING_STATE.UseBlackMask | BASE_UI_SETTING_STATE.UseBoxCollider;
        }
    }
}
