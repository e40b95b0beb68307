/*
 * Static client for recharge awards, using DatacontrollerMgr posts. CheckRechargeAward fetches the
 * list, refills m_arrRechargeAwardConfig with entries whose status is not 1, and fires
 * m_kActOnGetRechargeAward. RequestMailPrize claims one award by orderId and phone number, removes
 * it from the list on success, and passes the error code to its callback. Both sync ServerTime
 * when the reply has server_time. RequestMailPrize's success path expects the list to exist, which
 * needs a prior successful fetch.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;

public class RechargeAwardManager
{
    /// <summary>
    /// Null until the first list reply that carries data; RechargeAwardCount returns 0 while it is
    /// null.
    /// </summary>
    public static List<RechargeAwardConfig> m_arrRechargeAwardConfig;

    public static string RechargeAwardUrl = "recharge/getRechargeAwardList";
    public static string GetRechargeAwardUrl = "recharge/getRechargeAward";

    /// <summary>
    /// Invoked after each list refresh and after each successful claim.
    /// </summary>
    public static Action m_kActOnGetRechargeAward;

    public static void RequestMailPrize(string phoneNumber, RechargeAwardConfig kRechargeAwardConfig, Action<string> kCallBack)
	{
		// A null config returns before any request, so kCallBack is never called.
		if(kRechargeAwardConfig == null)
		{
			return;
		}

		DelegatePesponse kDel = delegate (Hashtable ht) {
		    if (ht == null)
		    {
		        Debug.LogError("got not response from server for getRechargeAwardItem config.");
		    }
		    else
		    {
		        // The code is compared as a string, and "0" is success.
		        string error_code = ht["error_code"].ToString();
		        if (error_code == "0")
		        {
		            if(ht.ContainsKey("server_time"))
		            {
                        ServerTime.Instance.checkServerTime(ht["server_time"].ToString());
		            }
		            
		            // Removes only the first entry whose orderId matches, from the shared static
		            // list.
		            for (int i = 0; i < m_arrRechargeAwardConfig.Count; ++ i)
		            {
		                if (m_arrRechargeAwardConfig[i].orderId == kRechargeAwardConfig.orderId)
		                {
                            m_arrRechargeAwardConfig.RemoveAt(i);
		                    break;
		                }
		            }

                    if (m_kActOnGetRechargeAward != null)
		            {
		                m_kActOnGetRechargeAward();
		            }
		        }

		        // Called for success and failure alike with the raw code, but not when the reply
		        // is null.
		        kCallBack(error_code);
		    }
		};

		Hashtable postData = new Hashtable();
		postData.Add("orderId", kRechargeAwardConfig.orderId);
		postData.Add("tel", phoneNumber);

		DatacontrollerMgr.ShareInstance.PostMessage(GetRechargeAwardUrl, kDel, postData, false, 12f);
	}

	public static void CheckRechargeAward()
	{
	    // The list handler is built once and cached in mo, then reused by every later call.
	    if (mo == null)
	    {
	        mo = delegate (Hashtable ht) {
	            if (ht == null)
	            {
	                Debug.LogError("got not response from server for getRechargeAwardList config.");
	            }
	            else if (int.Parse(ht["error_code"].ToString()) == 0)
	            {
	                if (ht.ContainsKey("server_time"))
	                {
	                    ServerTime.Instance.checkServerTime(ht["server_time"].ToString());
	                }

	                if (ht["data"] != null)
	                {
	                    JSONReader jsonReader = new JSONReader();
	                    ArrayList arrRechargeAward = (ArrayList)ht["data"];
	                    // Each reply with data refills the list in place, so holders of
	                    // RechargeAwardList keep the same List instance.
	                    if (m_arrRechargeAwardConfig == null)
	                    {
                            m_arrRechargeAwardConfig = new List<RechargeAwardConfig>();
	                    }
	                    else
	                    {
                            m_arrRechargeAwardConfig.Clear();
	                    }
                        
	                    for (int i = 0; i < arrRechargeAward.Count; ++ i)
	                    {
	                        Hashtable config = (Hashtable) arrRechargeAward[i];
	                        object kRechargeAwardConfigObj = jsonReader.GetObjectFromHashtableWithType(config,
	                            typeof (RechargeAwardConfig));
	                        RechargeAwardConfig kRechargeAwardConfig = kRechargeAwardConfigObj as RechargeAwardConfig;
	                        // Entries with status 1, and any that fail to convert, are dropped.
	                        // For example, statuses 0, 1 and 2 keep two entries.
	                        if (kRechargeAwardConfig != null && kRechargeAwardConfig.status != 1)
	                        {
                                m_arrRechargeAwardConfig.Add(kRechargeAwardConfig);
	                        }
	                    }

                        // Fires even when every entry was dropped.
                        if (m_kActOnGetRechargeAward != null)
	                    {
                            m_kActOnGetRechargeAward();
	                    }
	                }
	            }
	            else
	            {
	                SkyNet.SkyNetDebugLog("got response from server for collect exchange config with error_code : " + ht["error_code"].ToString());
	            }
	        };
	    }

        DelegatePesponse kDel = mo;

		DatacontrollerMgr.ShareInstance.PostMessage(RechargeAwardUrl, kDel, new Hashtable(), false, 12f);
	}

	public static int RechargeAwardCount
	{
	    get
	    {
            if (m_arrRechargeAwardConfig == null)
            {
                return 0;
            }

	        return m_arrRechargeAwardConfig.Count;
	    }
	}

    /// <summary>
    /// Returns the live list, not a copy; it is null before the first fetch.
    /// </summary>
    public static List<RechargeAwardConfig> RechargeAwardList
    {
        get
        {
            return m_arrRechargeAwardConfig;
        }
    }

    private static DelegatePesponse mo;
}
