/*
 * Fetches server configuration with one POST and keeps it in two forms. The first is a static
 * dictionary of strings keyed by ServerConfigType, parsed from the newline-separated config text.
 * The second is a typed tree of ServerConfigData, DataConfig, CommonConfig and per-kind entries,
 * whose arrays are filled by their GetSuccess methods through ReadJsonToClass. DelegatePesponse
 * checks the reply, fills both forms, sets Syned and raises OnLoad or OnLoadError. The Get methods
 * then search CommonConfigInfo for the first entry of a fixed kind number.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using System;
using System.Text.RegularExpressions;


public class ServerConfig : SingleTon<ServerConfig>
{
    /// <summary>
    /// Relative request path passed to DatacontrollerMgr.PostMessage.
    /// </summary>
    private const string URL = "game/readConfig";

    /// <summary>
    /// Raised after a good reply has been parsed and Syned set; LoadConfig adds a handler to it on
    /// every call.
    /// </summary>
    public static Action OnLoad;

    /// <summary>
    /// Raised when the reply is null, when error_code is not "0", or when dataConfig or its config
    /// text is missing.
    /// </summary>
    public static Action OnLoadError;

    /// <summary>
    /// Set to true only after a reply has been fully parsed; no member of this class sets it back
    /// to false.
    /// </summary>
    private static bool syned = false;
    public static bool Syned
    {
        get { return syned; }  
    }

    public ServerConfigData serverConfigData = new ServerConfigData();
    /// <summary>
    /// Shared by all instances. The key is the number before '#' on a config line and the value is
    /// the text after it. Load clears it at the start of each request.
    /// </summary>
    private static Dictionary<ServerConfigType,string> configDict=new Dictionary<ServerConfigType, string>();

    /// <summary>
    /// Returns string.Empty both for keys not yet loaded and for keys missing from the reply, so
    /// callers cannot tell the two apart without checking Syned.
    /// </summary>
    public static string GetConfig(ServerConfigType key)
    {
        if (configDict.ContainsKey(key))
        { return configDict[key]; }
        return string.Empty;
    }

    /// <summary>
    /// 加载配置信息
    /// </summary>
    public void LoadConfig()
    {
        // ShareNet.Instance.Init runs from OnLoad, so it starts only after the dictionary has been
        // filled.
        OnLoad += () =>
        {
            ShareNet.Instance.Init();
        };
        Load();
    }

    private void Load()
    {
        // Because the dictionary is cleared before the request, GetConfig returns empty strings
        // until the reply is parsed.
        configDict.Clear();
        // DelegatePesponse receives the reply as a Hashtable and treats null as no response.
        DatacontrollerMgr.ShareInstance.PostMessage(URL, new DelegatePesponse(DelegatePesponse), null, false, 12f);
    }
    /// <summary>
    /// Returns contentInfo of the first CommonConfig whose kind is 1. Returns null when the tree or
    /// its array is missing or no such entry exists.
    /// </summary>
    public ContentData[] GetCommonConfig(int kind)
    {
        if (serverConfigData != null && serverConfigData.dataConfig != null && serverConfigData.dataConfig.CommonConfigInfo != null)
        {
            for (int i = 0; i < serverConfigData.dataConfig.CommonConfigInfo.Length; i++)
            {
                CommonConfig commonConfig = serverConfigData.dataConfig.CommonConfigInfo[i];
                if (commonConfig.kind == 1)
                {
                    return commonConfig.contentInfo;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// 获取轮询支付方式配置
    /// </summary>
    /// <returns></returns>
    public PollPayTypeData[] GetPollPayTypeData()
    {
        if (serverConfigData != null && serverConfigData.dataConfig != null && serverConfigData.dataConfig.CommonConfigInfo != null)
        {
            for (int i = 0; i < serverConfigData.dataConfig.CommonConfigInfo.Length; i++)
            {
                CommonConfig commonConfig = serverConfigData.dataConfig.CommonConfigInfo[i];
                if (commonConfig.kind == 4)
                {
                    return commonConfig.pollPayTypeInfo;
                }
            }
        }
        return null;
    }

	/// <summary>
	/// 获取oppo机型配置
	/// </summary>
	/// <returns></returns>
	public OppoModelData[] GetOppoModelData()
	{
		if (serverConfigData != null && serverConfigData.dataConfig != null && serverConfigData.dataConfig.CommonConfigInfo != null)
		{
			for (int i = 0; i < serverConfigData.dataConfig.CommonConfigInfo.Length; i++)
			{
				CommonConfig commonConfig = serverConfigData.dataConfig.CommonConfigInfo[i];
				if (commonConfig.kind == 5)
				{
					return commonConfig.oppoModelData;
				}
			}
		}
		return null;
	}

    /// <summary>
    /// Returns secondConfirmInfo of the first kind-2 entry, or null.
    /// </summary>
    public SecondConfirmData[] GetSecondConfig()
    {
        if (serverConfigData != null && serverConfigData.dataConfig != null && serverConfigData.dataConfig.commonConfig != null)
            for (int i = 0; i < serverConfigData.dataConfig.CommonConfigInfo.Length; i++)
            {
                CommonConfig commonConfig = serverConfigData.dataConfig.CommonConfigInfo[i];
                if (commonConfig.kind == 2)
                {
                    return commonConfig.secondConfirmInfo;
                }
            }
        return null;
    }
    /// <summary>
    /// Returns priceDislayInfo of the first kind-3 entry, or null.
    /// </summary>
    public PriceDisplayData[] GetPriceDisplayConfig()
    {
        if (serverConfigData != null && serverConfigData.dataConfig != null && serverConfigData.dataConfig.CommonConfigInfo != null)
            for (int i = 0; i < serverConfigData.dataConfig.CommonConfigInfo.Length; i++)
            {
                CommonConfig commonConfig = serverConfigData.dataConfig.CommonConfigInfo[i];
                if (commonConfig.kind == 3)
                {
                    return commonConfig.priceDislayInfo;
                }
            }
        return null;
    }

    private void DelegatePesponse(Hashtable ht)
    {
        if (ht == null)
        {
            Debug.LogError("got not response from server for ServerConfig.");
            if (OnLoadError != null)
            { OnLoadError(); }

            return;
        }

        // Fills serverConfigData from the reply; the checks below read its error_code and
        // dataConfig.
        ReadJsonToClass.SetClassDataWithHashTable(serverConfigData, (Hashtable)ht);

        // Any error_code other than the string "0" counts as failure, including null.
        if (serverConfigData.error_code != "0")
        {
            Debug.LogError("got response from server for ServerConfig with error_code : " + ht["error_code"].ToString());
            if (OnLoadError != null)
            { OnLoadError(); }
            return;
        }

        if (serverConfigData.dataConfig == null || serverConfigData.dataConfig.config == null)
        {
            Debug.LogWarning("got response from server for ServerConfig with no data");
            if (OnLoadError != null)
            { OnLoadError(); }
            return;
        }

        string config = serverConfigData.dataConfig.config;

        string[]str=config.Split('\n');

        foreach (var item in str)
        {
            // Lines that do not start with digits followed by '#' are skipped. For a matching
            // line, range[1] holds only the text up to a second '#', and the first line with a
            // given key wins over later ones.
            Regex r = new Regex("^[0-9]+#");
            if (r.IsMatch(item))
            {
                string[] range = item.Split('#');
                int key = int.Parse(range[0]);
                ServerConfigType keyType = (ServerConfigType)key;
                if(!configDict.ContainsKey(keyType))
                    configDict.Add(keyType, range[1]);
            }
        }

        // Syned is set before OnLoad runs so handlers see it as true; the server time check runs
        // after all OnLoad handlers return.
        syned = true;

        if (OnLoad != null)
        { OnLoad(); }
        ServerTime.Instance.checkServerTime(ht["server_time"].ToString());
    }
}


/// <summary>
/// PriceDisplayData.kind=3为拍品直购展示折扣讯息的道具ID。
/// </summary>
public class PriceDisplayData
{
    /// <summary>
    /// Raw list of product ids. GetSuccess parses the string form of each element into
    /// m_arrShowDescProducts, so "101" and 7 become {101, 7}.
    /// </summary>
    public ArrayList descDispArea;
    public int[] m_arrShowDescProducts;
    public void GetSuccess()
    {
        m_arrShowDescProducts = new int[descDispArea.Count];

        for (int i = 0; i < descDispArea.Count; i++)
        {
            m_arrShowDescProducts[i] = int.Parse(descDispArea[i].ToString());
        }


    }
}
public class PollPayTypeData
{
	/// <summary>
	/// Failure limit per payment channel, read by PollPayTypeMgr; 0 turns polling off.
	/// </summary>
	public int chargeFailed;
    public void GetSuccess()
    {

    }
}
public class OppoModelData{
	public string field;
	public void GetSuccess()
	{
		
	}
}

public class SecondConfirmData
{
    public int buyGift;
    public int poor;
    public int buyRole;
    public void GetSuccess()
    {
    }
}
public class ContentData
{
    public string productID;
    public string desc;
    public string imgUrl;
    public string buttonUrl;
    public void GetSuccess()
    {
        // Replaces each "##" in desc with a line break, so "a##b" shows as two lines.
        desc = desc.Replace("##", "\n");
    }
}
public class CommonConfig
{
    /// <summary>
    /// Selects which typed array GetSuccess builds from content: 1 contentInfo, 2
    /// secondConfirmInfo, 3 priceDislayInfo, 4 pollPayTypeInfo, 5 oppoModelData. Any other kind
    /// builds none, and the arrays that are not built stay null.
    /// </summary>
    public int kind;
    public ArrayList content;
    public ContentData[] contentInfo;
    public SecondConfirmData[] secondConfirmInfo;
    public PriceDisplayData[] priceDislayInfo;
    public PollPayTypeData[] pollPayTypeInfo;
	public OppoModelData[] oppoModelData;
    public void GetSuccess()
    {
        // Every element of content is cast to Hashtable, and ReadJsonToClass fills a new object
        // from it, one output element per input element.
        if (kind == 1)
        {
            contentInfo = new ContentData[content.Count];
            for (int i = 0; i < content.Count; i++)
            {
                contentInfo[i] = new ContentData();
                ReadJsonToClass.SetClassDataWithHashTable<ContentData>(contentInfo[i], (Hashtable)content[i]);

            }
        }
        else if (kind == 2)
        {
            secondConfirmInfo = new SecondConfirmData[content.Count];
            for (int i = 0; i < content.Count; i++)
            {
                secondConfirmInfo[i] = new SecondConfirmData();
                ReadJsonToClass.SetClassDataWithHashTable<SecondConfirmData>(secondConfirmInfo[i], (Hashtable)content[i]);
            }
        }
        else if (kind == 3)
        {
            priceDislayInfo = new PriceDisplayData[content.Count];
            for (int i = 0; i < content.Count; i++)
            {
                priceDislayInfo[i] = new PriceDisplayData();
                ReadJsonToClass.SetClassDataWithHashTable<PriceDisplayData>(priceDislayInfo[i], (Hashtable)content[i]);
            }
        }
        else if (kind == 4)
        {
            pollPayTypeInfo = new PollPayTypeData[content.Count];
            for (int i = 0; i < content.Count; i++)
            {
                pollPayTypeInfo[i] = new PollPayTypeData();
                ReadJsonToClass.SetClassDataWithHashTable<PollPayTypeData>(pollPayTypeInfo[i], (Hashtable)content[i]);
            }
        }
		else if (kind == 5)
		{
			oppoModelData = new OppoModelData[content.Count];
			for (int i = 0; i < content.Count; i++)
			{
				oppoModelData[i] = new OppoModelData();
				ReadJsonToClass.SetClassDataWithHashTable<OppoModelData>(oppoModelData[i], (Hashtable)content[i]);
			}
		}
    }

}
public class DataConfig
{
    /// <summary>
    /// Newline-separated number#value text that DelegatePesponse parses into the static dictionary.
    /// </summary>
    public string config;
    public ArrayList commonConfig;
    public CommonConfig[] CommonConfigInfo;
    /// <summary>
    /// Converts the raw commonConfig list into CommonConfigInfo, one CommonConfig per Hashtable
    /// element; CommonConfigInfo stays null until this runs.
    /// </summary>
    public void GetSuccess()
    {
        CommonConfigInfo = new CommonConfig[commonConfig.Count];
        for (int i = 0; i < commonConfig.Count; i++)
        {
            CommonConfigInfo[i] = new CommonConfig();
            ReadJsonToClass.SetClassDataWithHashTable<CommonConfig>(CommonConfigInfo[i], (Hashtable)commonConfig[i]);
        }
    }
}
public class ServerConfigData
{
    public string msg;
    public Hashtable data;
    public string server_time;
    public string ret;
    public string error_code;
    public DataConfig dataConfig;
    /// <summary>
    /// Builds dataConfig from the raw data Hashtable. While dataConfig is null, DelegatePesponse
    /// reports no data.
    /// </summary>
    public void GetSuccess()
    {
        dataConfig = new DataConfig();
        ReadJsonToClass.SetClassDataWithHashTable<DataConfig>(dataConfig, (Hashtable)data);
    }
}
