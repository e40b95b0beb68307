// Stand-in for the phone side of the SkyNet SDK (the Android plug-in that answers the game through
// SkyNetSDKController's callbacks). SkyNet.cs returns early off Android, so the host calls these
// in its place: sign-in takes a player id from the game server stand-in; purchases, shares and
// ads get the answers of a phone with no store, no share target and no ads.
using System;
using System.Net.Http;
using UnityEngine;

public class SkyNetPhone
{
    /// <summary>
    /// Signs in with the device id at the server stand-in (GET sdk/login) and gives the player id
    /// it issued to SkyNetSDKController.onLogin. Returns false when no id came.
    /// </summary>
    public static bool SignIn()
    {
        string playerId;
        try
        {
            using (HttpClient client = new HttpClient())
            {
                string url = GlobalConfig.server_base_url + "sdk/login?deviceid=" + Uri.EscapeDataString(GlobalConfig.DeviceId);
                playerId = client.GetStringAsync(url).Result.Trim();
            }
        }
        catch (Exception ex)
        {
            Debug.LogError("SkyNetPhone.SignIn: no answer from the server: " + ex.Message);
            return false;
        }
        if (string.IsNullOrEmpty(playerId))
        {
            return false;
        }
        SkyNetSDKController.Instance.onLogin(playerId);
        return true;
    }

    /// <summary>
    /// No store: the purchase of productId is never paid.
    /// </summary>
    public static void AnswerPurchase(string productId)
    {
        SkyNetSDKController.Instance.OnPurchasedFail(productId);
    }

    /// <summary>
    /// No share target on this device: the share fails.
    /// </summary>
    public static void AnswerShare()
    {
        SkyNetSDKController.Instance.OnShareFail();
    }
}
