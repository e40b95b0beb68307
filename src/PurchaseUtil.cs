/*
 * Runs a real-money purchase in stages: an optional confirmation dialog, an optional carrier
 * payment popup, then an SDK purchase whose success or failure events are routed back to
 * callBackFunc. Zero-price products succeed at once, and the Vivo path takes over the whole flow
 * when it is requested and enabled. Each SDK attempt subscribes a pair of one-shot handlers that
 * remove themselves on the first result of either kind. Tracking events record exposure, click,
 * success and cancel.
 */
using UnityEngine;
using System;

public class PurchaseUtil
{
    public static void PurchaseProduct(Cfg_ProductInfoConfig kProductInfoConfig, System.Action<bool> callBackFunc, 
        string secondConfirmTips = "", COMMERCIAL_BUY_SCENE commercialScene = COMMERCIAL_BUY_SCENE.None, 
        bool bShowSecondConfirm = true, bool bCheckVivoPayment = false, bool bLockThirdPayment = false)
    {
        var productId = kProductInfoConfig.ProductID;
        // bLockThirdPayment forces the third-party flag on even when the product config leaves it
        // off.
        var bThirdPayment = bLockThirdPayment ? true : kProductInfoConfig.ThirdPayment;
        if (kProductInfoConfig.CostPrice == 0)
        {
            callBackFunc(true);
            return;
        }
        //清除购买的回调(防止上一次购买后续有回调进来)
        SkyNetSDKController.ClearPurchseCallBack();
        if (bCheckVivoPayment && VivoPaymentPopup.ShowVivoPayment)
        {
            VivoPaymentPopup.PurchaseProduct(kProductInfoConfig, callBackFunc, secondConfirmTips, commercialScene, bShowSecondConfirm);
            return;
        }
        // This single continuation serves every path: true starts the SDK purchase, and false
        // reports failure straight to callBackFunc.
        System.Action<bool> actPurchase = delegate (bool success)
        {
            if (success)
            {
                // Both handlers are declared before they are assigned so that each one can
                // unsubscribe the other from inside its own body.
                System.Action<string> kPurchaseSuccess = null;
                System.Action<string> kPurchaseFail = null;
                kPurchaseSuccess = delegate (string obj)
                {
                    SkyNetSDKController.PurchaseSuccessEvent -= kPurchaseSuccess;
                    SkyNetSDKController.PurchaseFailedEvent -= kPurchaseFail;
                    // Only a result for this product id triggers the callback. A result for
                    // another id still removes both handlers, so no callback follows for this
                    // purchase.
                    if (productId == obj)
                    {
                        if (null != callBackFunc)
                        {
                            callBackFunc(true);
                        }
                        // ChargeNum grows by ten per unit of price, so a price of 6 adds 60.
                        GDM.getSaveAbleData<GameData>().ChargeNum += Mathf.RoundToInt(kProductInfoConfig.CostPrice * 10);
                        GDM.Save(SAVE_DATA_TYPE.GameData);
                    }
                    SingletonOnAwake<AudioManager>.Instance.PlayGameEffectsMusic(Sound.sound_8_03, false);
                    DsTrack.MyCustomEventFlow(DlogSceneName.succeedBuy.ToString(), commercialScene.ToString(),
                        kProductInfoConfig.ID.ToString(), kProductInfoConfig.CostPrice.ToString());
                };
                kPurchaseFail = delegate (string obj)
                {
                    SkyNetSDKController.PurchaseSuccessEvent -= kPurchaseSuccess;
                    SkyNetSDKController.PurchaseFailedEvent -= kPurchaseFail;
                    if (productId == obj)
                    {
                        if (null != callBackFunc)
                        {
                            callBackFunc(false);
                        }
                    }
                    DsTrack.MyCustomEventFlow(DlogSceneName.cancelBuy.ToString(), commercialScene.ToString(),
                        kProductInfoConfig.ID.ToString(), kProductInfoConfig.CostPrice.ToString());
                };
                //自定义字符串格式：playerId;RMBId;ThirdPayment
                string ext = bThirdPayment ? SkyNetSDKController.PlayerId + ";" +
               kProductInfoConfig.ID + ";" + bThirdPayment : string.Empty;
                SkyNetSDKController.PurchaseSuccessEvent += kPurchaseSuccess;
                SkyNetSDKController.PurchaseFailedEvent += kPurchaseFail;
                // The extra string is sent only for third-party payments and is empty otherwise.
                SkyNet.PurchaseProduct(productId, ext, bThirdPayment);
            }
            else
            {
                if (null != callBackFunc)
                {
                    callBackFunc(false);
                }

            }
            // The click event is recorded after either branch, including a declined dialog.
            DsTrack.MyCustomEventFlow(DlogSceneName.cilckBuy.ToString(), commercialScene.ToString(),
                kProductInfoConfig.ID.ToString(), kProductInfoConfig.CostPrice.ToString());
        };
        if (bShowSecondConfirm)
        {
            string str = secondConfirmTips;
            // An empty tip falls back to a prompt built from the price and the product name.
            if (string.IsNullOrEmpty(str))
            {
                str = "是否确认花费" + kProductInfoConfig.CostPrice + "元购买" + kProductInfoConfig.ProductName + "?";
            }

            DialogPage.Show(DialogState.Yes | DialogState.No, str, kProductInfoConfig.ProductName, (bool obj) => {
                if (obj)
                {
                    // On confirmation, the carrier popup calls actPurchase itself with its own
                    // result when it applies.
                    if (CTCCPaymentPopup.ShouldPopCTCCPayment)
                    {
                        CTCCPaymentPopup.Show(kProductInfoConfig.ProductName, kProductInfoConfig.CostPrice, actPurchase);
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
            }, kProductInfoConfig.CostPrice + "元购买", "取消", false);
            // The exposure event is logged as soon as the dialog opens, before the player answers.
            DsTrack.MyCustomEventFlow(DlogSceneName.exposure.ToString(), commercialScene.ToString(),
                kProductInfoConfig.ID.ToString(), kProductInfoConfig.CostPrice.ToString());
        }
        else
        {
            if (CTCCPaymentPopup.ShouldPopCTCCPayment)
            {
                CTCCPaymentPopup.Show(kProductInfoConfig.ProductName, kProductInfoConfig.CostPrice, actPurchase);
            }
            else
            {
                // Without a dialog, the purchase starts directly as if it had been confirmed.
                actPurchase(true);
            }
        }
    }
}
