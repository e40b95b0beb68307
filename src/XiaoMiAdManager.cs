/*
 * Tracks readiness of two ad kinds and asks the Android activity to show them. SkyNetSDKController
 * forwards ready and reward callbacks here; ShowGameVideoAd stores the reward callback, which
 * OnGetVideoReward later calls with the outcome. The ready flags are set by those callbacks and
 * cleared when a show is attempted.
 */
using UnityEngine;
using System;

public class XiaoMiAdManager
{
    private const string m_strGameVideoAdPositionId = "YOUR_GAME_VIDEO_AD_POSITION_ID";
    private const string m_strInterstitialPositionId = "YOUR_INTERSTITIAL_AD_POSITION_ID";
    private static bool m_bGameVideoReady = false;
    private static bool m_bInterstitialReady = false;

    /// <summary>
    /// Holds only the latest callback; calling ShowGameVideoAd again before a reward arrives
    /// replaces the earlier one.
    /// </summary>
    private static System.Action<bool> m_kOnGetReward;

    public static void requestGameVideoAd()
    {
    }

    public static void OnVideoAdReady()
    {
        m_bGameVideoReady = true;
    }

    public static void requestInterstitialAd()
    {
    }

    public static void OnInterstitialAdReady()
    {
        m_bInterstitialReady = true;
    }

    public static void ShowGameVideoAd(System.Action<bool> kOnGetReward)
    {
        m_kOnGetReward = kOnGetReward;
        // Checks currentActivity directly instead of SkyNet.IsEnabled, so it does not wait for SDK
        // initialisation to complete.
        if (SkyNet.currentActivity != null)
        {
            try
            {
                SkyNet.currentActivity.Call("showGameVideoAd", m_strGameVideoAdPositionId);
            }
            catch (Exception ex)
            {
                SkyNet.SkyNetDebugLog("XiaoMiAdManager.showGameVideoAd Exception: " + ex);
            }
            
            // Cleared even when the Java call threw, so IsVideoReady stays false until the next
            // OnVideoAdReady.
            m_bGameVideoReady = false;
        }
    }

    public static bool IsVideoReady
    {
        get
        {
            return m_bGameVideoReady;
        }
    }

    public static void OnGetVideoReward(bool success)
    {
        if (m_kOnGetReward != null)
        {
            m_kOnGetReward(success);
        }
        requestGameVideoAd();
    }

    /// <summary>
    /// The success value is not used; only a new interstitial request is made.
    /// </summary>
    public static void OnGetInterstitialReward(bool success)
    {
        requestInterstitialAd();
    }

    public static void ShowInterstitialAd()
    {
        if (SkyNet.currentActivity != null)
        {
            try
            {
                SkyNet.currentActivity.Call("showInterstitialAd", m_strInterstitialPositionId);
            }
            catch ( Exception ex )
            {
                SkyNet.SkyNetDebugLog("XiaoMiAdManager.ShowInterstitialAd Exception: " + ex);
            }

            m_bInterstitialReady = false;
        }
    }

    public static bool IsInterstitialReady
    {
        get
        {
            return m_bInterstitialReady;
        }
    }
}
