/*
 * Static holder for the current activity config. LoadData posts a request, and
 * DelegateActivityConfig stores the result. On error_code 0, the handler syncs the server time and
 * reads the start time, end time, id, type and frequency. It also resets the letter-collection
 * state. Any other code is logged.
 */
using UnityEngine;
using System.Collections;
using System;
using DataTable;
using Random = UnityEngine.Random;

using Object = UnityEngine.Object;
using GameResource;

using Cross;

public class ActivityManager
{
    private static string GetNormalActConfig_Url = "game/getNormalActConfig";
    private static uint m_uiActivityStartTime;  
    public static uint m_uiActivityEndTime;   
    public static int m_uiActivityId;
    public static bool m_bHasSeenActivityPanel;   
    private static uint m_uiActivityType;   
	public static void LoadData()
	{
		Hashtable ht = new Hashtable ();
		DatacontrollerMgr.ShareInstance.PostMessage (GetNormalActConfig_Url, DelegateActivityConfig, ht);
	}

	private static void DelegateActivityConfig(Hashtable ht)
	{
		if (null == ht) 
		{
			Debug.LogError ("got not response from server for activity config.");
            return;
		} 
		else if(0 == int.Parse(ht["error_code"].ToString()))
		{
			// Server time is synced before the time window is stored, because
			// IsCurrentActivityInTime compares against it.
			ServerTime.Instance.checkServerTime(ht["server_time"].ToString());
			if (null != ht ["data"])
			{
                Hashtable data = (Hashtable)ht["data"];
				if (null != data) 
				{
                    Hashtable config = (Hashtable)data["config"];
                    if (null != config)
                    {
                        m_uiActivityStartTime = uint.Parse(config["startTime"].ToString()); 
                        m_uiActivityEndTime = uint.Parse(config["endTime"].ToString());         
                        m_uiActivityId = int.Parse(config["activityId"].ToString());            //活动id
                        // Called after m_uiActivityId is set, because the saved data is looked up
                        // by that id.
                        InitCurrentActivitySaveData();
                        m_uiActivityType = uint.Parse(config["activityType"].ToString()); //活动类型

                        CollectLetterSaveData.m_dFrequence = int.Parse(config["frequency"].ToString());  //每日预定领取次数
                    }
                }
			}
			return;
		}
		
		// Reached only for a non-zero error code.
		SkyNet.SkyNetDebugLog ("got response from server for activity config with error_code : " + ht ["error_code"].ToString ()); 
	}

    public static bool HasActivity
    {
        get
        {
            // An id of 0 means no activity is loaded.
            return m_uiActivityId != 0;
        }
    }

    public static bool IsCurrentActivityInTime
    {
        get
        {
			// Both ends are inclusive. With start 100 and end 200, time stamps 100 and 200 both
			// count as in time.
			return ServerTime.Instance.CurrentTimeStamp >= m_uiActivityStartTime && ServerTime.Instance.CurrentTimeStamp <= m_uiActivityEndTime;
        }
    }

    static void InitCurrentActivitySaveData()
    {
        string data = string.Empty;

        ActivitySaveData asd = GDM.getSaveAbleData<ActivitySaveData>();
        if (asd != null)
        {
            asd.m_arrActivityData.TryGetValue(m_uiActivityId, out data);
        }
        // The letters collection starts at the first character, none of its letters collected.
        CollectLetterSaveData.m_uiCurrentCollectElfId = ConfigData.Instance.CharacterConfigList[0].ID;
        CollectLetterSaveData.m_arrCollectedIndexs = new System.Collections.Generic.List<int>();
    }
}
