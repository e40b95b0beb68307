// Stand-in for the phone side of the SkyNet SDK (the Android plug-in). The real plug-in answers
// the game with UnitySendMessage to the object named "SkyNetSDKController"; this one does the same
// with SendMessage. SkyNet.cs returns early off Android, so the host calls these in its place:
// sign-in takes a player id from the account server (the game server stand-in's sdk/login);
// purchases, shares and ads get the answers of a phone with no store, no share target, no ads.
using System;
using System.Net.Http;
using UnityEngine;

public class SkyNetPhone
{
    const string CONTROLLER_OBJECT = "SkyNetSDKController";

    /// <summary>
    /// Signs this machine in at accountServerUrl (GET sdk/login) and sends the player id it issued
    /// to onLogin. Returns false when no id came or no SkyNetSDKController object is there.
    /// </summary>
    public static bool SignIn(string accountServerUrl)
    {
        GameObject controller = GameObject.Find(CONTROLLER_OBJECT);
        if (controller == null)
        {
            return false;
        }
        string playerId;
        try
        {
            using (HttpClient client = new HttpClient())
            {
                string url = accountServerUrl + "sdk/login?deviceid=" + Uri.EscapeDataString(Environment.MachineName);
                playerId = client.GetStringAsync(url).Result.Trim();
            }
        }
        catch (Exception ex)
        {
            Debug.LogError("SkyNetPhone.SignIn: no answer from the account server: " + ex.GetBaseException().Message);
            return false;
        }
        if (string.IsNullOrEmpty(playerId))
        {
            return false;
        }
        controller.SendMessage("onLogin", playerId);
        return true;
    }

    /// <summary>
    /// No store: the purchase of productId is never paid.
    /// </summary>
    public static void AnswerPurchase(string productId)
    {
        Send("OnPurchasedFail", productId);
    }

    /// <summary>
    /// No share target on this device: the share fails.
    /// </summary>
    public static void AnswerShare()
    {
        Send("OnShareFail", null);
    }

    static void Send(string method, string value)
    {
        GameObject controller = GameObject.Find(CONTROLLER_OBJECT);
        if (controller == null)
        {
            return;
        }
        if (value == null)
        {
            controller.SendMessage(method);
        }
        else
        {
            controller.SendMessage(method, value);
        }
    }
}
