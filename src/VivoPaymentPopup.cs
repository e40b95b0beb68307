/*
 * Offers vivo, WeChat and normal payment options for one product and reports the outcome through a
 * stored bool callback. PurchaseProduct fills the dialog through ShowDialog, which keeps the
 * product, callback, tips, scene and confirm flag in fields, and then pops the popup. Each button
 * calls Pay. Pay may ask for confirmation and may route through CTCCPaymentPopup before
 * actPurchase runs. On a true result, actPurchase subscribes one-shot handlers to the SDK purchase
 * events and starts the SDK purchase. Those handlers close the popup, call back, update ChargeNum
 * and log the result.
 */
using System;
using UnityEngine;

public class VivoPaymentPopup : VivoPaymentPopupDetail
{
    private const int PAY_METHOD_VIVO = 1;
    private const int PAY_METHOD_WECHAT = 2;
    private const int PAY_METHOD_NORMAL = 3;
    private const int PAY_TYPE_XLGAME = 0;
    private const int PAY_TYPE_SDKWEB = 1;

    private Cfg_ProductInfoConfig m_kProductInfo;
    private Action<bool> m_kCallBack;
    private string m_strSecondConfirmTips;
    private COMMERCIAL_BUY_SCENE m_kCommercialScene;
    private bool m_bShowSecondConfirm;

    public static void PurchaseProduct(Cfg_ProductInfoConfig kProductInfoConfig, Action<bool> callBackFunc, string secondConfirmTips = "", COMMERCIAL_BUY_SCENE commercialScene = COMMERCIAL_BUY_SCENE.None, bool bShowSecondConfirm = true)
    {
        // Unlike CTCCPaymentPopup.Show, the dialog is filled before Pop is called.
        UIManager.Get<VivoPaymentPopup>(UIPop.VivoPaymentPop).ShowDialog(kProductInfoConfig, callBackFunc, secondConfirmTips, commercialScene, bShowSecondConfirm);
        UIManager.Pop(UIPop.VivoPaymentPop);
    }

    public static bool ShowVivoPayment
    {
        get
        {
            // Uses the same config rule as ShouldPopCTCCPayment, but it first requires the vivo
            // SDK.
            if(!SkyNet.isVivoSDK)
            {
                return false;
            }

            string strConfig = ServerConfig.GetConfig(ServerConfigType.VivoPayment);
            if(string.IsNullOrEmpty(strConfig))
            {
                return true;
            }
            else
            {
                return !strConfig.Equals("false");
            }
        }
    }

    public override void Init()
    {
        base.Init();

        AddUIClickEvent(UISprite_VivoPayment.gameObject, OnClickVivoPay);
        AddUIClickEvent(UISprite_NormalPayment.gameObject, OnClickNormalPay);
        AddUIClickEvent(UISprite_WeChatPayment.gameObject, OnClickWeChatPay);
        AddUIClickEvent(UISprite_CloseButton.gameObject, NormalClose);
    }

    public void ShowDialog(Cfg_ProductInfoConfig kProductInfo, Action<bool> callBackFunc, string secondConfirmTips = "", COMMERCIAL_BUY_SCENE commercialScene = COMMERCIAL_BUY_SCENE.None, bool bShowSecondConfirm = true)
    {
        m_kProductInfo = kProductInfo;
        m_kCallBack = callBackFunc;
        m_strSecondConfirmTips = secondConfirmTips;
        m_kCommercialScene = commercialScene;
        m_bShowSecondConfirm = bShowSecondConfirm;
        UILabel_PriceBgLab.text = kProductInfo.ProductName + "  ¥" + kProductInfo.CostPrice + "元";

        // The normal payment button is hidden for ThirdPayment products.
        NGUITools.SetActive(UISprite_NormalPayment.gameObject, !kProductInfo.ThirdPayment);
    }

    private void OnClickVivoPay()
    {
        Pay(PAY_METHOD_VIVO);
    }

    private void OnClickNormalPay()
    {
        Pay(PAY_METHOD_NORMAL);
    }

    private void OnClickWeChatPay()
    {
        Pay(PAY_METHOD_WECHAT);
    }

    private void Pay(int iPayMethod)
    {
        // 定义成功失败回调函数
        Action<bool> actPurchase = (bool success) =>
            {
                if (success)
                {
                    // Both handlers are declared as null first so that each lambda can unsubscribe
                    // both of them.
                    Action<string> kPurchaseSuccess = null;
                    Action<string> kPurchaseFail = null;
                    kPurchaseSuccess = (string obj) =>
                        {
                            // The handlers unsubscribe on the first event for any product. An
                            // event for another product ID detaches them without closing the popup
                            // or calling back.
                            SkyNetSDKController.PurchaseSuccessEvent -= kPurchaseSuccess;
                            SkyNetSDKController.PurchaseFailedEvent -= kPurchaseFail;
                            if (m_kProductInfo.ProductID == obj)
                            {
                                NormalClose();
                                if (m_kCallBack != null)
                                {
                                    m_kCallBack(true);
                                }

                                // ChargeNum grows by ten times the price, rounded. A CostPrice of
                                // 6 adds 60.
                                GDM.getSaveAbleData<GameData>().ChargeNum += Mathf.RoundToInt(m_kProductInfo.CostPrice * 10);
                                GDM.Save(SAVE_DATA_TYPE.GameData);
                            }
                            SingletonOnAwake<AudioManager>.Instance.PlayGameEffectsMusic(Sound.sound_8_03);
                            DsTrack.MyCustomEventFlow(DlogSceneName.succeedBuy.ToString(), m_kCommercialScene.ToString(), m_kProductInfo.ID.ToString(), m_kProductInfo.CostPrice.ToString());
                        };
                    kPurchaseFail = (string obj) =>
                        {
                            SkyNetSDKController.PurchaseSuccessEvent -= kPurchaseSuccess;
                            SkyNetSDKController.PurchaseFailedEvent -= kPurchaseFail;
                            if (m_kProductInfo.ProductID == obj)
                            {
                                NormalClose();
                                if (m_kCallBack != null)
                                {
                                    m_kCallBack(false);
                                }
                            }
                            DsTrack.MyCustomEventFlow(DlogSceneName.cancelBuy.ToString(), m_kCommercialScene.ToString(), m_kProductInfo.ID.ToString(), m_kProductInfo.CostPrice.ToString());
                        };

                    // The wait dialog is used for ThirdPayment products and for vivo or WeChat.
                    // Only then is callback info sent, as "PlayerId;ID;True", since a bool prints
                    // as True. Otherwise the info is empty.
                    bool bShowWaitDialog = m_kProductInfo.ThirdPayment || iPayMethod == PAY_METHOD_VIVO || iPayMethod == PAY_METHOD_WECHAT;
                    string strCallbackInfo = !bShowWaitDialog ? string.Empty : (SkyNetSDKController.PlayerId + ";" + m_kProductInfo.ID + ";" + bShowWaitDialog);
                    // vivo uses pay type 0, and WeChat and normal payment both use 1.
                    int iPayType = iPayMethod == PAY_METHOD_VIVO ? PAY_TYPE_XLGAME : PAY_TYPE_SDKWEB;
                    SkyNetSDKController.PurchaseSuccessEvent += kPurchaseSuccess;
                    SkyNetSDKController.PurchaseFailedEvent += kPurchaseFail;
                    SkyNet.PurchaseProduct(m_kProductInfo.ProductID, strCallbackInfo, bShowWaitDialog, iPayType);

                }
                else
                {
                    // A false result closes the popup and reports false without contacting the
                    // SDK.
                    NormalClose();
                    if (m_kCallBack != null)
                    {
                        m_kCallBack(false);
                    }
                }
                // A click event is logged for every result, true or false.
                DsTrack.MyCustomEventFlow(DlogSceneName.cilckBuy.ToString(), m_kCommercialScene.ToString(), m_kProductInfo.ID.ToString(), m_kProductInfo.CostPrice.ToString());
            };

        // Only normal payment with m_bShowSecondConfirm asks for confirmation. When no tips were
        // passed, the message is built from the price and product name.
        if (iPayMethod == PAY_METHOD_NORMAL && m_bShowSecondConfirm)
        {
            string strConfirmTips = m_strSecondConfirmTips;
            if (string.IsNullOrEmpty(strConfirmTips))
            {
                strConfirmTips = "是否确认花费" + m_kProductInfo.CostPrice + "元购买" + m_kProductInfo.ProductName + "?";
            }
            DialogPage.Show(DialogState.Yes | DialogState.No, strConfirmTips, m_kProductInfo.ProductName, (bool obj) =>
                {
                    if (obj)
                    {
                        // If the player confirms, the CTCC popup is shown when required, and its
                        // result becomes actPurchase's argument. Declining passes false.
                        if (CTCCPaymentPopup.ShouldPopCTCCPayment)
                        {
                            CTCCPaymentPopup.Show(m_kProductInfo.ProductName, m_kProductInfo.CostPrice, actPurchase);
                        }
                        else
                        {
                            actPurchase(obj);
                        }
                    }
                    else
                    {
                        actPurchase(obj);
                    }
                }, m_kProductInfo.CostPrice + "元购买", "取消");
            // An exposure event is logged whenever the confirmation dialog is shown.
            DsTrack.MyCustomEventFlow(DlogSceneName.exposure.ToString(), m_kCommercialScene.ToString(), m_kProductInfo.ID.ToString(), m_kProductInfo.CostPrice.ToString());
        }
        else
        {
            // vivo and WeChat payments, and normal payment without confirmation, go straight to
            // the CTCC check and then start the purchase with true.
            if (CTCCPaymentPopup.ShouldPopCTCCPayment)
            {
                CTCCPaymentPopup.Show(m_kProductInfo.ProductName, m_kProductInfo.CostPrice, actPurchase);
            }
            else
            {
                actPurchase(true);
            }
        }
    }

    public override int BaseUISettingState
    {
        get
        {
            return BASE_UI_SETTING_STATE.UseBlackMask | BASE_UI_SETTING_STATE.UseBoxCollider;
        }
    }
}
