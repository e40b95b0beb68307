/*
 * Decides which pay type code to use and stores it in the saved game data. The SDK's
 * predicted-payment event supplies a method id as loosely quoted JSON. The handler accepts it only
 * if it is one of four known codes and otherwise picks a code from the SIM carrier, and the
 * PayType getter applies the same carrier fallback whenever no value is stored.
 */
using UnityEngine;
using MiniJSON;
using System.Collections.Generic;
using System;

public class PayTypeController : ISingleton<PayTypeController>
{
    static string _PayType;
    public static string PayType
    {
        get
        {
            // Nothing is cached here: while the stored value is empty, each read asks for the SIM
            // type again, and an unknown carrier returns the stored empty or null value.
            if (string.IsNullOrEmpty(_PayType))
            {
                int type = SkyNet.GetSimCardType();
                switch (type)
                {
                    case SkyNet.UNICOM:
                        //UNICOM_PAY
                        return "37";

                    case SkyNet.CM:
                        //MOBILE_PAY
                        return "32";

                    case SkyNet.TELECOM:
                        //TELECOM_PAY
                        return "7";
                }
            }

            return _PayType;
        }
        set
        {
            _PayType = value;
        }
    }
   
    void Awake()
    {
        // Removing before adding keeps at most one subscription of this handler even if Awake runs
        // more than once.
        SkyNetSDKController.OnGetPredictPaymentSuccessEvent     -= OnGetPredictPaymentSuccessEvent;
        SkyNetSDKController.OnGetPredictPaymentSuccessEvent     += OnGetPredictPaymentSuccessEvent;
    }

    public void OnGetPredictPaymentSuccessEvent(string param)
    {
        // Clearing first means a missing or unparsable reply leaves the carrier default in effect
        // through the getter.
        PayType = string.Empty;
        if (!string.IsNullOrEmpty(param))
        {
            try
            {
                param = param.Replace('\'', '\"'); // single quotes must be converted into double quotes when SGAgent returnes to SGSDK.
                Dictionary<string, object> jsonObject = Json.Deserialize(param) as Dictionary<string, object>;
                if (jsonObject.ContainsKey("method_id"))
                {
                    PayType = jsonObject["method_id"].ToString();
                }
            }
            catch (Exception ex)
            {
                Debug.Log("OnGetPredictPayment exception:" + ex.Message);
            }
        }
        int type = SkyNet.GetSimCardType();
        //如果没有拿到SDK的返回值或者返回的是其他的值 则选择指定的payType
        if (PayType != "37" &&
            PayType != "26" &&
            PayType != "32" &&
            PayType != "7")
        {
            PayType = "37";

            switch (type)
            {
                case SkyNet.UNICOM:
                    PayType = "37";
                    break;
            
                case SkyNet.CM:
                    PayType = "32";
                    break;
        
                case SkyNet.TELECOM:
                    PayType = "7";
                    break;
            }
        }

        //更新本地数据
        GameData gd = GDM.getSaveAbleData<GameData>();
        if (gd != null)
        {
            gd.m_strLocalPayType = PayType;
            GDM.Save(SAVE_DATA_TYPE.GameData);
        }
    }
}
