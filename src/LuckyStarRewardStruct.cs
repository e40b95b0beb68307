/*
 * Data object pairing a reward's item id with its quantity.
 */
using UnityEngine;

public class LuckyStarRewardStruct : IBaseDataObject
{
    public int itemId { get; set; }
    public int itemNum { get; set; }
}
