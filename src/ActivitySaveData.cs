/*
 * Saved activity state: a string entry per activity id, plus flash-sale counters, prices and
 * times.
 */
using UnityEngine;
using GameResource;

using Object = UnityEngine.Object;

public class ActivitySaveData : SaveAble
{
    /// <summary>
    /// Keyed by activity id; ActivityManager reads the entry for the current activity.
    /// </summary>
    public SerializableDictionary<int, string> m_arrActivityData = new SerializableDictionary<int, string>();

    public SerializableDictionary<int, int> m_flashDataDic = new SerializableDictionary<int, int>();

    public bool isBuyFlashSale;
    public int FlashSaleActivityId;
    public int LastTotalDayOpenFlashSale;
    public int curFlashSaleSession;

    public long lastServerTime;
    public int leftflashSaleCount;
    public int originPrice;
}
