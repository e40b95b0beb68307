using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Interstitial ads of the Android build: a slot is shown only after the SDK reported it ready
/// (SkyNetSDKController.OnGetAndroidInterstitialAdReady).
/// </summary>
public class AndroidAdManager
{
    private static HashSet<string> m_kReadyBlockIds = new HashSet<string>();

    public static void OnAdReady(string blockId)
    {
        m_kReadyBlockIds.Add(blockId);
    }

    public static void ShowInterstitalAd(AndroidInsertAdType type)
    {
        string blockId = GetBlockId(type);
        if (!m_kReadyBlockIds.Contains(blockId) || SkyNet.currentActivity == null)
        {
            return;
        }
        try
        {
            SkyNet.currentActivity.Call("showInterstitialAd", blockId);
        }
        catch (Exception ex)
        {
            SkyNet.SkyNetDebugLog("AndroidAdManager.ShowInterstitalAd Exception: " + ex);
        }
        m_kReadyBlockIds.Remove(blockId);
    }

    /// <summary>
    /// The slot id is the Description of the placement.
    /// </summary>
    static string GetBlockId(AndroidInsertAdType type)
    {
        FieldInfo field = typeof(AndroidInsertAdType).GetField(type.ToString());
        DescriptionAttribute attribute = (DescriptionAttribute)Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute));
        return attribute != null ? attribute.Description : type.ToString();
    }
}
