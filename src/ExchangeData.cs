/*
 * Save data for share-collect exchanges: a list of ExchangeRecord entries, each holding an item's
 * info text, ID, count and time string, plus an activity ID.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class ExchangeRecord : IBaseDataObject
{
    public string exItemInfo { get; set; }

    public int exItemId { get; set; }

    public int exItemNum { get; set; }

    public string exTimeStr { get; set; }

    public ExchangeRecord() { }

    /// <summary>
    /// Stores the arguments as given, with no checks; the parameterless constructor leaves both
    /// strings null.
    /// </summary>
    public ExchangeRecord(string info, int id, int num, string time)
    {
        exItemInfo = info;
        exItemId = id;
        exItemNum = num;
        exTimeStr = time;
    }
}

/*
* （分享收集兑换）存储信息
*/
[System.Serializable]
public class CollectExchangeData : SaveAble
{
    public List<ExchangeRecord> mExchangeRecord = new List<ExchangeRecord>();

    public int mRecordActivityID = 0;

    public CollectExchangeData()
    {
    }
}
