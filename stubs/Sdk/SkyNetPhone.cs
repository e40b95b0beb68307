// Stand-in for the phone side of the SkyNet SDK (the Android plug-in). The real plug-in answers
// the game with UnitySendMessage to the object named "SkyNetSDKController"; this one does the same
// with SendMessage. SkyNet.cs returns early off Android, so the host calls these in its place:
// sign-in takes a player id from the account server (the game server stand-in's sdk/login);
// purchases, shares and ads get the answers of a phone with no store, no share target, no ads.
using System;
using System.IO;
using System.Net.Http;
using System.Reflection;
using UnityEngine;

public class SkyNetPhone
{
    const string CONTROLLER_OBJECT = "SkyNetSDKController";
    const string DEVICE_ID_FILE = "SkyNetDeviceId.txt";

    /// <summary>
    /// Signs this phone in at accountServerUrl (GET sdk/login) and sends the player id it issued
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
                string url = accountServerUrl + "sdk/login?deviceid=" + Uri.EscapeDataString(DeviceId());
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
    /// This phone's id, kept with its data (Application.persistentDataPath): a new save folder is
    /// a new phone.
    /// </summary>
    static string DeviceId()
    {
        string file = Path.Combine(Application.persistentDataPath, DEVICE_ID_FILE);
        if (!File.Exists(file))
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(file, Guid.NewGuid().ToString("N"));
        }
        return File.ReadAllText(file).Trim();
    }

    /// <summary>
    /// No store: the purchase of productId is never paid.
    /// </summary>
    public static void AnswerPurchase(string productId)
    {
        Send("OnPurchasedFail", productId);
    }

    /// <summary>
    /// Answers the purchase the game waits for, the product of the handler it put on
    /// SkyNetSDKController.PurchaseFailedEvent, as the plug-in would after SkyNet.PurchaseProduct:
    /// never paid. Returns that product id, or null when no purchase waits.
    /// </summary>
    public static string AnswerPendingPurchase()
    {
        FieldInfo field = typeof(SkyNetSDKController).GetField("PurchaseFailedEvent", BindingFlags.Static | BindingFlags.NonPublic);
        Delegate waiting = (Delegate)field.GetValue(null);
        if (waiting == null)
        {
            return null;
        }
        foreach (Delegate handler in waiting.GetInvocationList())
        {
            Cfg_ProductInfoConfig product = FindProduct(handler.Target, 3);
            if (product != null)
            {
                AnswerPurchase(product.ProductID);
                return product.ProductID;
            }
        }
        return null;
    }

    /// <summary>
    /// The product a handler's captured values (or the object it belongs to) hold.
    /// </summary>
    static Cfg_ProductInfoConfig FindProduct(object target, int depth)
    {
        if (target == null || depth == 0)
        {
            return null;
        }
        foreach (FieldInfo f in target.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
        {
            object value = f.GetValue(target);
            if (value is Cfg_ProductInfoConfig)
            {
                return (Cfg_ProductInfoConfig)value;
            }
            if (value != null && !(value is Delegate) && (f.Name.Contains("<>") || f.FieldType.Name.Contains("<>")))
            {
                Cfg_ProductInfoConfig found = FindProduct(value, depth - 1);
                if (found != null)
                {
                    return found;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// No share target on this device: the share fails.
    /// </summary>
    public static void AnswerShare()
    {
        Send("OnShareFail", null);
    }

    static int s_iEventsSeen;

    /// <summary>
    /// Answers the share the game asked since the last call, as the plug-in would after
    /// SkyNet.ShareScorePictureToWechat or ToQQ: it fails. The share pop-up reports each share
    /// button's click to the maker's analytics (DsTrack) as it hands the picture over, which is
    /// how the SDK stand-in sees it (SkyNet itself returns early off Android). Returns whether a
    /// share was answered.
    /// </summary>
    public static bool AnswerPendingShare()
    {
        bool bAsked = false;
        for (; s_iEventsSeen < DsTrack.Events.Count; s_iEventsSeen++)
        {
            string strEvent = DsTrack.Events[s_iEventsSeen];
            bAsked |= strEvent.StartsWith("Click|" + DlogSceneName.Share + "|" + DlogButtonName.OnClickWechatBtn + "|")
                || strEvent.StartsWith("Click|" + DlogSceneName.Share + "|" + DlogButtonName.OnClickQQShareBtn + "|");
        }
        if (bAsked)
        {
            AnswerShare();
        }
        return bAsked;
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
