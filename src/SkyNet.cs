/*
 * Static bridge between Unity game code and an Android activity reached through JNI. Init finds
 * the running activity, stores it in currentActivity and asks it to initialise the SDK; most other
 * methods then forward a call by Java method name to that object. IsEnabled is the shared gate: a
 * call only reaches Java once the activity was found and reports IsSdkInitializeCompleted, so Init
 * must run before anything else does real work. Outside Android, or before initialisation, methods
 * return fixed defaults instead of calling Java. Many wrappers also catch JNI exceptions and log
 * them, returning the same defaults.
 */
using System;
using UnityEngine;

public class SkyNet {
    public const string api_key = "YOUR_API_KEY";
    public const string api_secret = "YOUR_API_SECRET";
    private const string gameName = "mhrun";
    /// <summary>
    /// Sent to Java as the debug flag in Init, and also gates SkyNetDebugLog: when false, every
    /// debug message is dropped.
    /// </summary>
    public static bool isDebugMode = false;
    /// <summary>
    /// Sent as the last argument of initSkyNetSDK in Init, so it must be set before Init runs to
    /// have any effect there.
    /// </summary>
    public static bool isYSDK = false;
    public static bool isVivoSDK = false;
    private static bool isSocialSDKDebugMode = false;

    private static bool isOperatorVersion = false;

    // SIM card operators given by GetSimCardType (-1: none or unknown)
    public const int CM = 0;
    public const int UNICOM = 1;
    public const int TELECOM = 2;

	public static AndroidJavaObject currentActivity = null;

	/// <summary>
	/// Computed once when the class is first used, giving ScreenShot.png inside the app's writable
	/// persistent data folder.
	/// </summary>
	public static string screen_shot_path = Application.persistentDataPath + "/ScreenShot.png";

    /// <summary>
    /// Both branches return the value of isOperatorVersion.
    /// </summary>
    public static bool IsOperatorVersion()
    {
        if (isOperatorVersion)
        {
            return true;
        }
        return isOperatorVersion;
    }

    public static void Init()
    {
        // Outside Android there is no JNI, so currentActivity stays null and IsEnabled reports
        // false for the rest of the session.
        if (Application.platform != RuntimePlatform.Android)
        {
            return;
        }
        try
        {
            // UnityPlayer's static currentActivity field is how Unity exposes the running Android
            // Activity; the SDK calls in this class go to that object.
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
            // Arguments are matched to the Java initSkyNetSDK signature by position: key, secret,
            // game name, debug flag, isYSDK.
            currentActivity.Call("initSkyNetSDK", api_key, api_secret, gameName, isDebugMode, SkyNet.isYSDK);
        }
        catch (Exception ex)
        {
            // SkyNetDebugLog itself requires IsEnabled, so this message is delivered only if the
            // activity was obtained and the SDK already reports initialisation complete.
            SkyNetDebugLog("Error at Init Sdk with exception : " + ex.ToString());
        }

    }

    /// <summary>
    /// Asks the Java side on every call rather than caching the answer. Any exception from the JNI
    /// call, for example when IsSdkInitializeCompleted does not exist, counts as not enabled.
    /// </summary>
    public static bool IsEnabled()
    {
        try
        {
            if ( currentActivity == null || currentActivity.Call<bool>( "IsSdkInitializeCompleted" ) == false )
            {
                return false;
            }
        }
        catch ( Exception )
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Adds a prefix and sends the text to the Java skyNetLog method. Nothing goes to the Unity
    /// console, and the message is discarded when isDebugMode is false or the SDK is not enabled.
    /// </summary>
    public static void SkyNetDebugLog(string debugInfo)
    {
        if (isDebugMode)
        {
            debugInfo = "SkyNetDebugLog : " + debugInfo;
            if (IsEnabled() && currentActivity != null)
            {
                currentActivity.Call("skyNetLog", debugInfo);
            }   
        }
    }

    public static void CheckPurchasedItems()
    {
        SkyNet.SkyNetDebugLog("SkyNet CheckPurchasedItems");        
    }

	/// <summary>
	/// Logs, then hands over to InAndroidPurchaseProduct; extral and iPayType are passed to Java
	/// unchanged.
	/// </summary>
	public static void PurchaseProduct(string productID, string extral = "", bool bThirdPayment = false, int iPayType = 0)
    {
        SkyNet.SkyNetDebugLog("SkyNet purchase product : " + productID + " with normal pay");
        InAndroidPurchaseProduct(productID, extral, bThirdPayment, iPayType);
        
    }
    /// <summary>
    /// Chooses the third-party flag sent to Java purchaseProduct, checking in this order:
    /// isBelongOppoModel forces true; otherwise an explicit bThirdPayment wins; otherwise
    /// PollPayTypeMgr picks when its poll mode is open; otherwise false is sent.
    /// </summary>
    public static void InAndroidPurchaseProduct(string productID, string extral = "", bool bThirdPayment = false, int iPayType = 0) 
    {
        // This check comes before everything else, so when it holds the flag is true whatever
        // bThirdPayment or the poll state says.
        if (OppoModelMsg.Instance.isBelongOppoModel())
        {
            Debug.LogError("InAndroidPurchaseProduct---isBelongOppoModel----true");
            if (IsEnabled())
            {
                currentActivity.Call("purchaseProduct", productID, extral, true, iPayType);
            }
            return;
        }
        //under SkyNetPlugin controll
        if (bThirdPayment)
        {
            //直接调用第三方支付
            if (IsEnabled())
            {
                currentActivity.Call("purchaseProduct", productID, extral, bThirdPayment, iPayType);
            }
        }
        else
        {
            if (IsEnabled())
            {
                // In poll mode the manager picks the channel and NowPayType records the choice
                // before the Java call. Example: CurPayTypeShouldPay returns ThirdParty, so
                // NowPayType becomes ThirdParty and true is sent.
                if (PollPayTypeMgr.Instance.isOpenPollPayType)
                {
                    PayType t = PollPayTypeMgr.Instance.CurPayTypeShouldPay();
                    // A PayType value other than the three cases below leads to no purchase call
                    // at all.
                    switch (t)
                    {
                        // None is handled like SMS: it is recorded as SMS and sent with the flag
                        // false.
                        case PayType.None:
                            PollPayTypeMgr.Instance.NowPayType = PayType.SMS;
                            currentActivity.Call("purchaseProduct", productID, extral, false, iPayType);
                            break;
                        case PayType.SMS:
                            PollPayTypeMgr.Instance.NowPayType = PayType.SMS;
                            currentActivity.Call("purchaseProduct", productID, extral, false, iPayType);
                            break;
                        case PayType.ThirdParty:
                            PollPayTypeMgr.Instance.NowPayType = PayType.ThirdParty;
                            currentActivity.Call("purchaseProduct", productID, extral, true, iPayType);
                            break;
                    }

                }
                else
                {
                    // Reached only with poll mode off and bThirdPayment false, so false is sent.
                    currentActivity.Call("purchaseProduct", productID, extral, bThirdPayment, iPayType);
                }
            }
        }
    }

    //ApkHelper 分包，用此方法调用平台SDK 支付
	public static void PurchaseProduct(string productID, int methodId, float discount)
	{
        // Sends methodId and discount to a three-argument purchaseProduct on the Java side,
        // skipping the channel selection done in InAndroidPurchaseProduct.
        SkyNet.SkyNetDebugLog("SkyNet purchase product : " + productID + " with methodId " + methodId + " discount " + discount);
        if (IsEnabled())
        {
            currentActivity.Call("purchaseProduct", productID, methodId, discount);
        }
    }

    /// <summary>
    /// Returns "0" when the SDK is not enabled; a JNI exception here is not caught and reaches the
    /// caller.
    /// </summary>
    public static string GetChannelId()
    {
        string channelId = "0";
        if (IsEnabled())
        {
            channelId = currentActivity.Call<string>("getChannelId");
        }
        return channelId;
    }

	public static void onGamePause()
	{
        // Forwarded only when GetSDKType returns 1; GetSDKType gives 0 while the SDK is disabled,
        // so nothing is sent then.
        if (GetSDKType() == 1)
        {
            if (IsEnabled())
            {
                currentActivity.Call("onGamePause");
            }
        }
	}

    /// <summary>
    /// Returns -1 when the SDK is disabled or the Java call throws; otherwise whatever Java
    /// returns, compared by callers against CM, UNICOM and TELECOM.
    /// </summary>
    public static int GetSimCardType()
    {
        int simType = -1;
        if (IsEnabled())
        {
            try
            {
                simType = currentActivity.Call<int>("getSimCardType");
            }
            catch (System.Exception ex)
            {
                Debug.LogError("Exception on GetSimCardType : " + ex.ToString());
            }
        }
        SkyNetDebugLog("GetSimCardType : " + simType);
        return simType;
    }

    public static bool isChinaTelecom()
    {
        if (IsEnabled())
        {
            try
            {
                // Returns false when disabled or when this call throws.
                return currentActivity.Call<bool>("isChinaTelecom");
            }
            catch(System.Exception ex)
            {
                Debug.LogError("Exception on isChinaTelecom : " + ex.ToString() );
            }
        }
        return false;
    }

    public static void ShowExit()
    {
        if(IsEnabled())
        {
            try
            {
                currentActivity.Call("showExit");
            }
            catch ( System.Exception ex )
            {
                Debug.LogError( "Exception on ShowExit : " + ex.ToString() );
            }
        }
        
    }

    /// <summary>
    /// 0 is the fallback when the SDK is disabled; JNI exceptions are not caught here.
    /// </summary>
    public static int GetSDKType()
    {
        int _sdkType = 0;
        if (IsEnabled())
        {
            _sdkType = currentActivity.Call<int>("GetSDKType");
        }
        return _sdkType;
    }

    public static void setZhiFuBaoSpeedyState(int isSpeedy)
    {
        if (IsEnabled())
        {
            currentActivity.Call("setZhiFuBaoSpeedyState", isSpeedy);
        }
    }

    public static void CallPhoneNum(string num)
    {
        if (IsEnabled())
        {
            // Empty or whitespace-only numbers are ignored. With the SDK enabled, a null num
            // throws a NullReferenceException from Trim.
            if (num.Trim().Length > 0)
            {
                currentActivity.Call("CallPhoneNum", num);
            }
        }
    }

	public static void GetPredictPayment()
	{
		if (IsEnabled())
		{
            currentActivity.Call("getPredictPayment");
		}
	}

	public static void showLoginView()
	{
        if (IsEnabled())
        {
            currentActivity.Call("showLoginView");
        }
	}

	/// <summary>
	/// Defaults to true both when the SDK is disabled and when the Java call fails, so sound stays
	/// on outside Android.
	/// </summary>
	public static bool IsMusicEnable()
	{
		if (IsEnabled())
		{
            try
            {
                return currentActivity.Call<bool>("isSoundEnable");
            }
            catch ( System.Exception ex )
            {
                Debug.LogError( "SkyNet.IsMusicEnable Exception: " + ex );
                return true;
            }
		}
		else
		{
			SkyNetDebugLog("SkyNet.IsMusicEnable called: method will be ignored in simulator");
			return true;
		}
    }

    /// <summary>
    /// Both fallback paths, SDK disabled or Java call failed, return false.
    /// </summary>
    public static bool hasCheatedSoftware()
    {
        if (IsEnabled())
        {
            try
            {
                return currentActivity.Call<bool>("hasCheatedSoftware");
            }
            catch (System.Exception ex)
            {
                Debug.LogError("SkyNet.hasCheatedSoftware Exception: " + ex);
                return false;
            }
        }
        else
        {
            SkyNetDebugLog("SkyNet.hasCheatedSoftware called: method will be ignored in simulator");
            return false;
        }
    }

	public static void ShowToast(string toastInfo)
	{
        if (IsEnabled())
        {
            currentActivity.Call("showToast", toastInfo);
        }
	}

    public static void ShowSkyNetRedeemView()
    {
        if (IsEnabled())
        {
            try
            {
                currentActivity.Call("ShowRedeemView");
            }
            catch (System.Exception ex)
            {
                Debug.LogError("SkyNet.ShowSkyNetRedeemView Exception: " + ex);
                
            }
        }
    }

    public static bool isWeixinTimelineSupported()
    {
        bool result = false;
        if (IsEnabled())
        {
            // Not wrapped in try, so a JNI exception reaches the caller; false when disabled.
            result = currentActivity.Call<bool>("isWeixinTimelineSupported");
        }
        return result;
    }

    public static bool isSocialSDKSupported()
    {
        bool result = false;
        // IsEnabled is inside the try, so any failure leaves result false and is reported only
        // through the debug log.
        try
        {
            if (IsEnabled())
            {
                result = currentActivity.Call<bool>("HasLunTan");
            }
        }
        catch(Exception ex)
        {
            SkyNetDebugLog("SkyNet.isSocialSDKSupported Exception: " + ex);
        }
        return result;
    }

    public static void CallSocialSDK()
    {
        try
        {
            if ( IsEnabled() )
            {
                currentActivity.Call("ShowLunTan");
            }
        }
        catch(Exception ex)
        {
            SkyNetDebugLog("SkyNet.CallSocialSDK Exception: " + ex);
        }
    }

	public static void ShowEntrance()
	{
		try
		{
			if ( IsEnabled() )
			{
				currentActivity.Call("ShowEntrance");
			}
		}
		catch(Exception ex)
		{
			SkyNetDebugLog("SkyNet.ShowEntrance Exception: " + ex);
		}
	}

	public static void SetEntranceShowFlag(bool flag)
	{
		try
		{
			if ( IsEnabled() )
			{
				currentActivity.Call("SetEntranceShowFlag", flag);
			}
		}
		catch(Exception ex)
		{
			SkyNetDebugLog("SkyNet.SetEntranceShowFlag Exception: " + ex);
		}
	}

    public static void wechat_Invite_SkyNet(string playerId)
    {
        try
        {
            if (IsEnabled())
            {
                currentActivity.Call("wechat_Invite_SkyNet", playerId);
            }
        }
        catch (Exception ex)
        {
            Debug.LogError("SkyNet.wechat_Invite_SkyNet Exception: " + ex);
        }
    }


    /// <summary>
    /// Does not check IsEnabled first; with currentActivity null the resulting
    /// NullReferenceException is caught and logged, so the call has no other effect.
    /// </summary>
    public static void ShareScorePictureToWechat(byte[] image, string msgTitle, string fieldText, string msgDescription)
    {
        try
        {
            currentActivity.Call("ShareMessageToWechat", image, msgTitle, fieldText, msgDescription);
        }
        catch (Exception ex)
        {
            Debug.LogError("SkyNet.ShareScorePictureToWechat Exception: " + ex);
        }
    }

    public static void ShareScorePictureToQQ(byte[] image, string msgAppName, string msgTitle, string msgSummary)
    {
        try
        {
            currentActivity.Call("ShareMessageToQQ", image, msgAppName, msgTitle, msgSummary);
        }
        catch (Exception ex)
        {
            Debug.LogError("SkyNet.ShareScorePictureToQQ Exception: " + ex);
        }
    }


    public static void GoToUpdateGame()
    {
        if (IsEnabled())
        {
            try
            {
                currentActivity.Call("GoToUpdateGame");
            }
            catch ( Exception ex )
            {
                Debug.LogError( "SkyNet.GoToUpdateGame Exception: " + ex );
            }
        }
        else
        {
            SkyNetDebugLog("SkyNet.GoToUpdateGame called: method will be ignored in simulator");
        }
    }

	/// <summary>
	/// "1.0.0" is returned both when the SDK is disabled and when the Java call throws.
	/// </summary>
	public static string getVersion()
	{
		if ( IsEnabled() )
		{
			try
			{
				string version = currentActivity.Call<string>("getGameVersion");
				return version;
			}
			catch ( Exception ex )
			{
				Debug.LogError( "SkyNet.getGameVersion Exception: " + ex );
				return "1.0.0";
			}
		}
		else
		{
			SkyNetDebugLog("SkyNet.getGameVersion called: method will be ignored in simulator");
			return "1.0.0";
		}
	}

    public static string getModel()
    {
        if (IsEnabled())
        {
            try
            {
                string Model = currentActivity.Call<string>("getMobileModel");
                return Model;
            }
            catch (Exception ex)
            {
                Debug.LogError("SkyNet.getGameVersion Exception: " + ex);
                return "1.0.0";
            }
        }
        else
        {
            SkyNetDebugLog("SkyNet.getModel called: method will be ignored in simulator");
            // With the SDK disabled the model is an empty string.
            return string.Empty;
        }
    }
    

    /// <summary>
    /// Returns an empty string when disabled or when the call throws; the exception text goes only
    /// to the debug log.
    /// </summary>
    public static string getAvailablePayment( int payment )
    {
        if ( IsEnabled() )
        {
            try
            {
                return currentActivity.Call<string>( "getAvailablePayment", payment );                
            }
            catch ( Exception ex )
            {
                SkyNetDebugLog( ex.ToString() );
                return string.Empty;
            }
        }
        else
        {
            SkyNetDebugLog("SkyNet.getAvailablePayment called: method will be ignored in simulator");
            return string.Empty;
        }
    }
	
	/// <summary>
	/// The fallbacks differ: false when the SDK is disabled, but true when the Java call throws.
	/// </summary>
	public static bool HasSimCard()
	{
		if (IsEnabled())
		{
			try
			{
				return currentActivity.Call<bool>("HasSimCard");
			}
			catch (Exception)
			{
				return true;
			}
		}
		else
		{
			SkyNetDebugLog("SkyNet.getAvailablePayment called: method will be ignored in simulator");
			return false;
		}
	}

    public static void WeChatGetUserInfo()
    {
        try
        {
            if (IsEnabled())
            {
                currentActivity.Call("wechatGetUserInfo");
            }
        }
        catch (Exception ex)
        {
            Debug.LogError("SkyNet.WeChatGetUserInfo Exception: " + ex);
        }
    }

    public static void GetNearByInfo(int num)
    {
        try
        {
            if (IsEnabled())
            {
                Debug.Log("GetNearByInfo 000000000000000000");

                // Asks for num entries; the fixed values 0, 100 and "asc" are passed as they are,
                // with their meaning defined on the Java side.
                currentActivity.Call("GetNearBy", 0,num,100,"asc");
            }
        }
        catch (Exception ex)
        {
            Debug.LogError("SkyNet.GetNearBy Exception: " + ex);
        }
    }
    
    /// <summary>
    /// Arguments go to Java in this order; iNotifyId is the same id ClearNotificationById later
    /// passes to RemoveNotification.
    /// </summary>
    public static void SetNotification(int iNotifyId, int delay, string title, string message, string soundName)
    {
        try
        {
            if (IsEnabled())
            {
                currentActivity.Call("SetNotification",iNotifyId, delay, title, message, soundName);
            }
        }
        catch (Exception ex)
        {
            Debug.LogError("SkyNet.SetNotification Exception: " + ex);
        }
    }

    public static void ClearNotificationById(int iNotifyId)
    {
        Debug.Log("ClearNotificationById");
        try
        {
            if (IsEnabled())
            {
                currentActivity.Call("RemoveNotification",iNotifyId);
            }
        }
        catch (Exception ex)
        {
            Debug.LogError("SkyNet.RemoveNotification Exception: " + ex);
        }
    }
    public static void ClearAllNotification()
    {
        Debug.Log("SetNotification");
        try
        {
            if (IsEnabled())
            {
                currentActivity.Call("RemoveAllActiveNotifications");
            }
        }
        catch (Exception ex)
        {
            Debug.LogError("SkyNet.RemoveAllActiveNotifications Exception: " + ex);
        }
    }
		
    /// <summary>
    /// Returns the four-letter string "null", not a null reference, when the SDK is disabled or the
    /// call fails, so a null check by callers will not catch that case.
    /// </summary>
    public static string getDeviceIMEI()
    {
        string ret = "null";
        if (IsEnabled())
        {
            try
            {
                ret = currentActivity.Call<string>("getDeviceIMEI");
            }
            catch (System.Exception ex)
            {
                Debug.LogError("Exception on getDeviceIMEI : " + ex.ToString());
            }
        }
        return ret;
    }
}
