/*
 * Keeps one scene-persistent instance that starts SkyNet and turns incoming result messages into
 * static C# events. Awake records Instance, survives scene loads, subscribes the login-time
 * loaders to OnLoginSuccess and then calls SkyNet.Init, so the subscriptions are in place before
 * the SDK starts. Purchase handlers raise several events and update PollPayTypeMgr's channel
 * statistics; ad results are passed on to XiaoMiAdManager or AndroidAdManager. Because the events
 * are static, subscribers stay attached across scenes until removed or cleared by
 * ClearPurchseCallBack.
 */
using UnityEngine;

using Cfg;

public class SkyNetSDKController : MonoBehaviour {
    /// <summary>
    /// When true, OnPurchasedFail raises PurchaseSuccessEvent instead of PurchaseFailedEvent, so a
    /// failed payment still grants the item.
    /// </summary>
    public static bool m_bFreeVersion = false;

    public static SkyNetSDKController Instance;

    public static event System.Action<string> PurchaseSuccessEvent;

    public static event System.Action<string> PurchaseFailedEvent;
    public static event System.Action<PayType> PurchaseFailedEventWithPayType;
    /// <summary>
    /// 购买成功，同时返回支付类型
    /// </summary>
    public static event System.Action<PayType> PurchaseSuccessEventWithPayType;

    /// <summary>
    /// 0: 渠道名, 1: 产品ID
    /// </summary>
    public static event System.Action<string, string> PurchaseSuccessEventReportToServer;

 
    
    public static event System.Action<string> WeChatGetUserInfoSuccessEvent;


    public static event System.Action<string> NearByGetNearByInfoSuccessEvent;

    /// <summary>
    /// 离线兑换
    /// </summary>
    public static event System.Action<string> RedeemSuccessEvent;
    /// <summary>
    /// 离线兑换
    /// </summary>
    public static event System.Action<string> RedeemFailedEvent;

    public static event System.Action<string> UpdateSnsBindStatus;

    public static event System.Action<string> OnGetPredictPaymentSuccessEvent;

    public static event System.Action OnShareSuccessEvent;
    public static event System.Action OnShareFailEvent;

    public static event System.Action OnLoginSuccess;

    /// <summary>
    /// Set by onLogin before OnLoginSuccess fires, so its handlers can already read it.
    /// </summary>
    public static string PlayerId;
    /// <summary>
    /// Set only after the OnLoginSuccess handlers have run.
    /// </summary>
    public static bool m_bLogined = false;

    void Awake() 
    {
        Instance = this;
        DontDestroyOnLoad(gameObject);
        // 登录后拉取服务器配置、竞技、话费兑换、联赛、抽奖、公告、活动和签到的数据，领取每日龙鳞币
        OnLoginSuccess += SingleTon<ServerConfig>.Instance.LoadConfig;
        OnLoginSuccess += PVPManager.LoadData;
        OnLoginSuccess += CollectExchangeNet.LoadCollectExchangeConfig;
        OnLoginSuccess += ChampionshipMgr.LoadData;
        OnLoginSuccess += LotteryMgr.LoadDrawLotteryConfig;
        OnLoginSuccess += NoticeMessageData.Instance.Init;
        OnLoginSuccess += ActivityManager.LoadData;
        OnLoginSuccess += NewSignNet.LoadSignConfig;
        OnLoginSuccess += () => ISingleton<PVPManager>.Instance.GetDailyReward();
        // 服务器配置到了，宠物的解锁价格随之更新
        ServerConfig.OnLoad += PetUtil.Init;

       
        // Called after the subscriptions above so the loaders are attached before the SDK can
        // report a login.
        SkyNet.Init();
        
    }

	// Use this for initialization
	void Start () {
        if ( !SkyNet.IsEnabled() )
        {
            return;
        }
        // Runs only when the SDK is enabled, that is, on Android with a ready activity, attaching
        // the current thread to the Java VM for JNI use.
        AndroidJNI.AttachCurrentThread();
	}

    public void onLogin(string userId)
    {
        PlayerId = userId;
        if ( OnLoginSuccess != null )
        {
            OnLoginSuccess();
        }
        m_bLogined = true;
        GiftBagMgr.Instance.Init();
    }

    public void OnPurchaseSuccessWithChannel(string channelType)
    {
        Debug.LogError("OnPurchaseSuccessWithChannel" + channelType);
        // Any string other than "SMS" or "ThirdParty" leaves type as None: no event is raised but
        // None is still saved.
        PayType type = PayType.None;
        if (channelType == "SMS")
        {
            type = PayType.SMS;
            if ( PurchaseSuccessEventWithPayType != null )
            {
                PurchaseSuccessEventWithPayType( PayType.SMS );
            }
            
        }
        else if (channelType == "ThirdParty")
        {
            type = PayType.ThirdParty;
            if ( PurchaseSuccessEventWithPayType != null )
            {
                PurchaseSuccessEventWithPayType( PayType.ThirdParty );
            }

        }
        // Runs for every channel string, recording the successful channel with PollPayTypeMgr.
        PollPayTypeMgr.Instance.Save(type);

    }

    public void OnPurchaseFailWithChannel(string channelType)
    {
        // Adds one to the failure counter of the named channel and raises the PayType failure
        // event; unknown channel strings change nothing.
        Debug.LogError("OnPurchaseFailWithChannel" + channelType);
        if (channelType == "SMS")
        {
            PollPayTypeMgr.Instance.payFailCountWithSMS += 1;
            Debug.LogError("PollPayTypeMgr.Instance.payFailCountWithSMS:" + PollPayTypeMgr.Instance.payFailCountWithSMS);
            if (PurchaseFailedEventWithPayType != null)
            {
                PurchaseFailedEventWithPayType(PayType.SMS);
            }
        }
        else if (channelType == "ThirdParty")
        {
            PollPayTypeMgr.Instance.payFailCountWithThirdParty += 1;
            Debug.LogError("PollPayTypeMgr.Instance.payFailCountWithThirdParty++" + PollPayTypeMgr.Instance.payFailCountWithThirdParty);
            if (PurchaseFailedEventWithPayType != null)
            {
                PurchaseFailedEventWithPayType(PayType.ThirdParty);
            }
        }
    }

    /// <summary>
    /// Subscribers to PurchaseSuccessEventReportToServer get SkyNet.GetChannelId, which is "0" when
    /// the SDK is disabled, plus the feature id.
    /// </summary>
    public void OnPurchasedSuccess(string featureID)
    {

        if ( PurchaseSuccessEvent != null )
        {
            PurchaseSuccessEvent(featureID);
        }

        if ( PurchaseSuccessEventReportToServer != null )
        {
            PurchaseSuccessEventReportToServer(SkyNet.GetChannelId(), featureID);
        }
    }

    /// <summary>
    /// Removes every subscriber from the two string purchase events only; the PayType and report
    /// events keep theirs.
    /// </summary>
    public static void ClearPurchseCallBack()
    {
        PurchaseFailedEvent = null;
        PurchaseSuccessEvent = null;
    }

  
    public void OnPurchasedFail(string featureID)
    {
        // In the free version a failure is reported through PurchaseSuccessEvent instead.
        if ( !m_bFreeVersion )
        {
            if (PurchaseFailedEvent != null)
            {
                PurchaseFailedEvent(featureID);
            }
        }
        else
        {
            if (PurchaseSuccessEvent != null)
            {
                PurchaseSuccessEvent(featureID);
            }
        }
    }

    public void OnRestoredFail(string productId)
    {
		
    }

    public void OnRestoreSuccess(string productIds)
    {
        if (!string.IsNullOrEmpty(productIds))
        {
        }
    }

    public void OnRedeemSuccess(string featureID)
    {
        SkyNet.SkyNetDebugLog("兑换成功"+featureID);
        if ( RedeemSuccessEvent != null )
        {
            RedeemSuccessEvent(featureID);
        }
    }

    public void OnRedeemFail(string featureID)
    {
        SkyNet.SkyNetDebugLog("兑换失败" + featureID);
        if(RedeemFailedEvent != null)
        {
            RedeemFailedEvent(featureID);
        }
    }

    public void OnShareSuccess()
    {
        SkyNet.SkyNetDebugLog("分享成功");
        if(OnShareSuccessEvent != null)
        {
            OnShareSuccessEvent();
        }
    }

    public void OnShareFail()
    {
        SkyNet.SkyNetDebugLog("分享失败");
        if(OnShareFailEvent != null)
        {
            OnShareFailEvent();
        }
    }

    public void OnGetPredictPaymentSuccess(string data)
    {
        if ( OnGetPredictPaymentSuccessEvent != null )
        {
            OnGetPredictPaymentSuccessEvent( data );
        }
    }   

    //for interstitial ads

    public void OnGameVideoAdReady(string positionId)
    {
        XiaoMiAdManager.OnVideoAdReady();
    }

    public void OnInterstitialAdReady(string positionId)
    {
        XiaoMiAdManager.OnInterstitialAdReady();
    }

    /// <summary>
    /// Only the exact, case-sensitive string "true" counts as success; a null argument throws.
    /// </summary>
    public void OnGetVideoReward(string success)
    {
        XiaoMiAdManager.OnGetVideoReward(success.Equals("true"));
    }

    public void OnGetInterstitialReward(string success)
    {
        XiaoMiAdManager.OnGetInterstitialReward(success.Equals("true"));
    }

    //for android Interstitial ads
    public void OnGetAndroidInterstitialAdReady(string blockId)
    {
        AndroidAdManager.OnAdReady(blockId);
    }

    public void OnInterstitialAdClose(string blockId)
    {

    }

    public void OnWechatGetUserInfo(string jsonData)
    {
        Debug.Log("OnWechatGetUserInfo  jsonData = " + jsonData);
        SkyNet.SkyNetDebugLog("OnWechatGetUserInfo:"+jsonData);
        if ( WeChatGetUserInfoSuccessEvent != null )
        {
            WeChatGetUserInfoSuccessEvent(jsonData);
        }
    }

    public void OnNearByGetNearByInfo(string jsonData)
    {
        if (NearByGetNearByInfoSuccessEvent != null)
        {
            NearByGetNearByInfoSuccessEvent(jsonData);
        }
    }
}
