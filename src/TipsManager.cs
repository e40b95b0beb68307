/*
 * Groups tip strings from the config table by TipsType and returns a random one of a requested
 * type. The lookup table is built once, when Instance is first read, and is not rebuilt
 * afterwards.
 */
using UnityEngine;
using Cfg;
using System.Collections.Generic;

public class TipsManager : MonoBehaviour
{

    private static TipsManager instance;
    private Dictionary<TipsType, List<string>> tipsDict = new Dictionary<TipsType, List<string>>();

    /// <summary>
    /// Reads ConfigData.Instance.TipsConfigList once; tips keep config order within each type, and
    /// duplicates are kept.
    /// </summary>
    private TipsManager()
    {
        List<Cfg_TipsConfig> clist = ConfigData.Instance.TipsConfigList;


        foreach (Cfg_TipsConfig c in clist)
        {
            if (tipsDict.ContainsKey(c.TipsType))
            {
                List<string> list = tipsDict[c.TipsType];
                list.Add(c.Tips);
            }
            else
            {
                List<string> list = new List<string>();
                list.Add(c.Tips);
                tipsDict.Add(c.TipsType, list);
            }
        }


    }

    public static TipsManager Instance
    {
        get
        {
            if (null == instance)
            {
                instance = new TipsManager();
            }
            return instance;
        }
    }


    /// <summary>
    /// 随机提示，类型不存在时返回 null
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public string RandomTips(TipsType type = TipsType.Normal)
    {
        if (!tipsDict.ContainsKey(type))
        {
            return null;
        }

        List<string> list = tipsDict[type];
        // Each list is created holding its first tip, so Count is at least 1. Random.Range with
        // int bounds excludes the top, so 3 tips give index 0, 1 or 2.
        int random = Random.Range(0, list.Count);
        return list[random];
    }
}
