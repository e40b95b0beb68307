/*
 * Queues server requests and steps them each frame from Update, not through StartCoroutine.
 * PostMessage adds common parameters and wraps the request in a Message enumerator. If asked, it
 * adds a WaitMessage timeout enumerator, and both go into one PostMessageInfo. Update steps every
 * queued enumerator and records the entry in mCurrentInfo. RemoveMsgInfoFromList drops that entry
 * once the reply or the timeout is handled. The delegate receives a Hashtable, or null on error,
 * timeout or non-object JSON.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using MyXXTEA;
using SimpleJSON;

public class DatacontrollerMgr : BaseDataController
{
    public bool IsUIReady = false;

    /// <summary>
    /// Raw JSON text of the latest reply, after decryption.
    /// </summary>
    [HideInInspector]
    public string netJsonCache = string.Empty;

    static DatacontrollerMgr _Instance;
    public static DatacontrollerMgr ShareInstance
    {
        get
        {
            return _Instance;
        }
    }

    List<PostMessageInfo> mPostList;
    PostMessageInfo mCurrentInfo;
    void Awake()
    {
        // The last Awake sets the instance, which then survives scene loads.
        _Instance = this;
        IsUIReady = false;
        mPostList = new List<PostMessageInfo>();


        DontDestroyOnLoad(this);


        WeChatInfo.Instance.Init();
        NearByInfo.Instance.Init();
    }


    void Update()
    {
        PostMessageInfo pmInfo = null;
        for (int i = 0; i < mPostList.Count; i++)
        {
            pmInfo = mPostList[i];
            // Set before stepping, so a Message or WaitMessage that finishes in this step removes
            // its own entry. The next entry then shifts into index i and is skipped until the next
            // frame.
            mCurrentInfo = pmInfo;
            if (pmInfo.postThread != null)
                pmInfo.postThread.MoveNext();

            if (pmInfo.waitThread != null)
                pmInfo.waitThread.MoveNext();
        }
    }

    public void PostMessage(string url, DelegatePesponse reqDelegate, Hashtable ht = null, bool showWaitingIcon = false, float dOutTime = 12)
    {
        // A missing table is replaced so CheckCommonParam can always add to it.
        if (ht == null) ht = new Hashtable();
        CheckCommonParam(ht);
        url = GlobalConfig.server_base_url + url;
        IEnumerator postThread = Message(url, reqDelegate, ht);
        IEnumerator waitThread = null;
        // The waiting page and its timeout are used only when requested and IsUIReady is true.
        if (showWaitingIcon && IsUIReady)
        {
            UIManager.Pop(UIPop.WaitingPage);
            waitThread = WaitMessage(dOutTime, reqDelegate, url);
        }

        PostMessageInfo info = new PostMessageInfo();
        info.postThread = postThread;
        info.waitThread = waitThread;
        info.url = url;
        mPostList.Add(info);
    }

    /// <summary>
    /// Fills only keys the caller has not set, so caller values win. chargeNum is added only when
    /// saved GameData exists.
    /// </summary>
    void CheckCommonParam(Hashtable ht)
    {
        if (!ht.ContainsKey("plat_id"))
        {
            ht.Add("plat_id", GlobalConfig.GetPlatformId);
        }

        if (!ht.ContainsKey("channel"))
            ht.Add("channel", GlobalConfig.ChannelId);

        if (!ht.ContainsKey("version"))
            ht.Add("version", GlobalConfig.GetVersion);

        if (!ht.ContainsKey("appkey"))
        {
            ht.Add("appkey", GlobalConfig.GetAppKey);
        }

        if (!ht.ContainsKey("deviceid"))
            ht.Add("deviceid", GlobalConfig.DeviceId);

        if (!ht.ContainsKey("userId"))
            ht.Add("userId", SkyNetSDKController.PlayerId);

        if (!ht.ContainsKey("payType"))
            ht.Add("payType", PayTypeController.PayType);

        if (!ht.ContainsKey("operator"))
            ht.Add("operator", PayTypeController.PayType);

        GameData gd = GDM.getSaveAbleData<GameData>();
        if (gd != null && !ht.ContainsKey("chargeNum"))
            ht.Add("chargeNum", gd.ChargeNum);
    }

    IEnumerator Message(string url, DelegatePesponse reqDelegate, Hashtable ht)
    {
        // getForm reads m_paramHt, so it is set first. Both happen in the same step, so another
        // queued request cannot overwrite it in between.
        m_paramHt = ht;
        WWWForm wwwform = getForm(url);
        WWW www;

        if (m_paramHt == null || m_paramHt.Count <= 0)
        {
            www = new WWW(url);
        }
        else
        {
            www = new WWW(url, wwwform.data, GetHeader(wwwform));
        }

        // Update calls MoveNext directly, so yielding the WWW does not wait for it; the loop below
        // polls isDone every frame.
        yield return www;

        while (!www.isDone)
        {
            yield return null;
        }

        string cheatedText = CheatedNetWork.GetCheatedReturnByUrl(url);
        if (!string.IsNullOrEmpty(cheatedText))
        {
            if (reqDelegate != null)
            {
                netJsonCache = cheatedText;
                Hashtable ht2 = (Hashtable)MiniJSON2.jsonDecode(cheatedText);

                //更新ProductID => json
                Hashtable htGetProductIdEvent = ht2;
                EventDispatcher.GameWorld.DispatchEvent("UPDATE_PRODUCTID", new System.Object[] { htGetProductIdEvent });

                reqDelegate(ht2);
            }
        }
        else if (www.error == null)
        {
            if (reqDelegate != null)
            {
                string jsons = www.text;

                jsons = GetJsonFormXXTea(jsons, url);

                DebugController.Log(DebugType.ServiceData, url + ": net jsons == " + jsons);

                netJsonCache = jsons;

                object kJsonDecodeObj = MiniJSON2.jsonDecode(jsons);

                Hashtable ht2 = null;
                // A reply that decodes to anything but a JSON object gives a null table, which is
                // still dispatched and passed to the delegate.
                if (kJsonDecodeObj is Hashtable)
                {
                    ht2 = kJsonDecodeObj as Hashtable;
                }

                //更新ProductID => json
                Hashtable htGetProductIdEvent = ht2;
                EventDispatcher.GameWorld.DispatchEvent("UPDATE_PRODUCTID", new System.Object[] { htGetProductIdEvent });

                reqDelegate(ht2);

            }
        }
        else
        {
            DebugController.Log(DebugType.ServiceData, url + ",www error test: " + www.error);
            if (reqDelegate != null)
                reqDelegate(null);
        }

        RemoveMsgInfoFromList(url);
    }


    void RemoveMsgInfoFromList(string url)
    {
        foreach (PostMessageInfo pmInfo in mPostList)
        {
            if (pmInfo == mCurrentInfo)
            {
                // Removes only the entry being stepped. That entry holds both enumerators, so a
                // finished reply stops its timeout, and a timeout stops its reply.
                mPostList.Remove(pmInfo);
                break;
            }
        }

        bool hasWaitingSp = false;
        foreach (PostMessageInfo pmInfo in mPostList)
        {
            if (pmInfo.waitThread != null)
            {
                hasWaitingSp = true;
                break;
            }
        }

        // The waiting page is hidden only when no remaining request is showing it.
        if (!hasWaitingSp && IsUIReady)
        {
            UIManager.UnPop(UIManager.Get<WaitingPage>(UIPop.WaitingPage));
        }
    }
    IEnumerator WaitMessage(float dOutTime, DelegatePesponse reqDelegate, string url)
    {
        float startTime = Time.time;
        // Time.time is scaled game time, so the timeout stretches when the time scale is lowered.
        // With the default of 12 it fires after 12 game seconds.
        while (Time.time - startTime <= dOutTime)
        {
            yield return null;
        }

        if (reqDelegate != null)
            reqDelegate(null);

        RemoveMsgInfoFromList(url);
    }
}

/// <summary>
/// One queued request: its Message enumerator, an optional timeout enumerator (null when no waiting
/// page was shown) and the full url.
/// </summary>
class PostMessageInfo
{
    public IEnumerator postThread;
    public IEnumerator waitThread;
    public string url;
}
