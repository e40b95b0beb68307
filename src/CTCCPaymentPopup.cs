/*
 * Shows a carrier-billing confirmation popup for a product name and price, and reports the
 * player's choice through one bool callback. Show pops the window. Once it is up, ShowDialog fills
 * the labels, stores the callback and starts on the short tips view. The buy and close buttons
 * each unpop the window and then invoke the stored callback with true or false. Tapping the tips
 * area switches between short and full tips and resizes the frame. ShouldPopCTCCPayment tells
 * callers whether a purchase should go through this popup.
 */
using UnityEngine;
using System;

public class CTCCPaymentPopup : CTCCPaymentPopupDetail
{
    private Action<bool> m_kCallBack;
    private bool m_bShowSmallTips = false;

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

        UIEventListener.Get(UIWidget_TipsCollider.gameObject).onClick = OnClickTips;
        AddUIClickEvent(UISprite_NormalPayment.gameObject, OnClickBuy);
        AddUIClickEvent(UISprite_CloseButton.gameObject, OnClickCancle);
    }

    public static void Show(string productName, float dPrice, Action<bool> callback = null)
    {
        // ShowDialog runs in the Pop completion callback, so the labels and callback are set only
        // after the popup instance has been popped.
        UIManager.Pop(UIPop.CTCCPaymentPopup, () =>
        {
            UIManager.Get<CTCCPaymentPopup>(UIPop.CTCCPaymentPopup).ShowDialog(productName, dPrice, callback);
        });
    }

    public void OnClickBuy()
    {
        // The callback runs after the unpop finishes. With no callback stored, the popup just
        // closes.
        UIManager.UnPop(this, () =>
            {
                if(m_kCallBack != null)
                {
                    m_kCallBack(true);
                }
            });
    }

    public void OnClickCancle()
    {
        UIManager.UnPop(this, () =>
        {
            if (m_kCallBack != null)
            {
                m_kCallBack(false);
            }
        });
    }

    public void ShowDialog(string productName, float dPrice, Action<bool> callback = null)
    {
        UILabel_ProductName.text = productName;
        UILabel_ProductPrice.text = "¥" + dPrice + "元/次";
        UILabel_CusumeTips.text = "通过本机电信话费支付，信息费由中国\n电信代为收取（不含短信通信费）支付手\n机游戏" + dPrice + "元服务信息费\n游戏名称：我的酷跑世界\n游戏开发：示例游戏工作室\n客服电话：000-000-0000"; 

        m_kCallBack = callback;
        // Every showing starts on the short tips, whatever the last toggle left behind.
        m_bShowSmallTips = true;
        UpdateFullAndSmallTips();
    }

    private void UpdateFullAndSmallTips()
    {
        NGUITools.SetActive(UIWidget_PanelFullTips.gameObject, !m_bShowSmallTips);
        NGUITools.SetActive(UIWidget_PanelSmallTips.gameObject, m_bShowSmallTips);
        // The full tips use a frame height of 504 and the short tips use 371.
        UISprite_BaseFrame.height = !m_bShowSmallTips ? 504 : 371;
    }

    public void OnClickTips(GameObject go)
    {
        m_bShowSmallTips = !m_bShowSmallTips;
        UpdateFullAndSmallTips();
    }

    public static bool ShouldPopCTCCPayment
    { 
        get
        {
            // The popup is skipped for any SIM type other than CHINA_TELECOM, before the server
            // config is read.
            if(SkyNet.GetSimCardType() != (int)MOBILE_OPERATE_TYPE.CHINA_TELECOM)
            {
                return false;
            }

            string strConfig = ServerConfig.GetConfig(ServerConfigType.CTCCPayment);
            if(string.IsNullOrEmpty(strConfig))
            {
                return true;
            }
            else
            {
                // Only the exact, case-sensitive string "false" turns it off. An empty config or
                // "False" both leave it on.
                return !strConfig.Equals("false");
            }
        }
    }
}
