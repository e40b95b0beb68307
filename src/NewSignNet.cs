/*
 * Keeps the daily sign-in state in static fields and exchanges it with the server. LoadSignConfig
 * fetches the sign data into signInfo and schedules a local push. StartSign claims today's reward,
 * and its reply updates the PVP save data and raises SIGN_SUCCESS. The classes below are the
 * shapes the replies are read into by field name.
 */
using UnityEngine;
using System;
using System.Collections;

public class NewSignNet
{
    public static SignInfo signInfo = new SignInfo();
    public static StartSignInfo startSignInfo = new StartSignInfo();

    private const string GET_SIGN_DATA = "award/readEveryDayLoginInfo";
    private const string START_SIGN = "award/getAward";
    
    /// <summary>
    /// Built once on the first load and reused for every later request.
    /// </summary>
    private static DelegatePesponse m_kGetSignServerDataDelegate = null ;
    public static void LoadSignConfig()
    {
        if(m_kGetSignServerDataDelegate == null)
        {
            m_kGetSignServerDataDelegate = (System.Collections.Hashtable ht) => {
                ReadJsonToClass.SetClassDataWithHashTable<SignInfo>(signInfo,ht);
                // On a non-zero error code the push schedule is left unchanged, though signInfo
                // already holds the reply.
                if(signInfo.error_code != 0 ) return ;
                if(signInfo.mSignData != null) {
                    // An unclaimed reward gets today's reminder; otherwise the reminder moves to
                    // tomorrow.
                    if(signInfo.mSignData.canGet == 1) {
                        LocalPushManager.SetTodaySignLocalPush();
                    } else {
                        LocalPushManager.SetTomorrowSignLocalPush();
                    }
                }
            };
        }
        DelegatePesponse callback =m_kGetSignServerDataDelegate;

        DatacontrollerMgr.ShareInstance.PostMessage(GET_SIGN_DATA, callback);
    }

    public static bool bIsActive
    {
        get
        {
            return signInfo.mSignData!=null&&signInfo.mSignData.mSignconf!=null;
        }
    }

    public static bool ShouldPopupSignPage
    {
        get
        {
            // A false result also starts a new fetch, so a later read can turn true once the reply
            // arrives.
            if ( signInfo.mSignData!=null&& signInfo.mSignData.canGet== 1)
            {
                return true;
            }
            LoadSignConfig();
            return false;
        }   
    }

    public static void StartSign()
    {
        if (signInfo.error_code != 0) return;

        Hashtable ht = new Hashtable();
        // Claims with the current loginDay as awardCount, so mSignData must already be loaded.
        ht.Add("awardCount",signInfo.mSignData.loginDay);
        DatacontrollerMgr.ShareInstance.PostMessage(START_SIGN, StartSignCB, ht);
    }

    private static void StartSignCB(Hashtable ht)
    {
        if (ht == null) return;

        ReadJsonToClass.SetClassDataWithHashTable<StartSignInfo>(startSignInfo, ht);
        // Only a reply with both error codes at 0 and msg equal to success counts; any other reply
        // changes nothing.
        if (signInfo.error_code == 0 && startSignInfo.error_code == 0 && startSignInfo.msg.Equals("success"))
        {
            // Marks today as claimed, so today's calendar cell shows the signed mark on its next
            // refresh.
            signInfo.mSignData.canGet = 0;
            LocalPushManager.SetTomorrowSignLocalPush();

			PVPManager.SaveData.DragonCoin = startSignInfo.mStartSignData.dragonCoin;
			PVPManager.SaveData.Point = startSignInfo.mStartSignData.point;
			PVPManager.SaveData.Save();
            EventDispatcher.GameWorld.DispatchEvent("SIGN_SUCCESS");
        }
    }
}

public class Signconf
{
    public int day;
    public int rewardType;
    public int reward;
    public int rewardCount;
    public string label;
    public int spare;
}

public class SignData
{
    public int loginDay;
    public int samsara;

    public System.Collections.ArrayList conf;
    public Signconf[] mSignconf;

    public int canGet;

    public void GetSuccess()
    {
        // Each entry of conf must be a Hashtable; one Signconf is read from each, in the same
        // order.
        mSignconf = new Signconf[conf.Count];
        for (int i = 0; i < conf.Count; i++)
        {
            mSignconf[i] = new Signconf();
            ReadJsonToClass.SetClassDataWithHashTable<Signconf>(mSignconf[i], (Hashtable)conf[i]);
        }
    }
}

public class SignInfo
{
    public int ret;
    public int error_code;
    public string msg;
    public int server_time;
    public Hashtable data;

    public SignData mSignData;
    public void GetSuccess()
    {
        mSignData = new SignData();
        ReadJsonToClass.SetClassDataWithHashTable<SignData>(mSignData, data);
    }
}

public class StartSignData 
{
	public int dragonCoin = 0;
	public int point = 0;
}

