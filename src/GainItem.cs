/*
 * One item cell of the item-gain dialog: Setup looks up the item config to set its icon and count
 * label, and may play a gain effect after a delay that grows with the item's position.
 * GainItemData carries what each cell needs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 用于获得物品对话框的物品item
/// </summary>
public class GainItem : MonoBehaviour, IUtilityItem
{
    public UILabel mNumgerLab;
    public UISprite mIconSpr;


    public void Setup<D>(D data)
    {
        GainItemData info = data as GainItemData;
        mIconSpr.enabled = true;
        Cfg_ItemConfig cfg_Item;
        if (ConfigData.Instance.ItemConfigDic.TryGetValue(info.ItemId, out cfg_Item))
        {
            mIconSpr.spriteName = cfg_Item.ItemIcon;
            // CollectExchange counts are shown divided by 10, e.g. an ItemNum of 25 shows x2.5;
            // other types show the raw count, e.g. x25.
            string mNumStr = cfg_Item.ItemType == PLAYER_ITEM_TYPE.CollectExchange ? "x" + (info.ItemNum * 1.0f / 10).ToString() : "x" + info.ItemNum.ToString();

            string str = info.bShowItemName ? cfg_Item.ItemName + "\n" + mNumStr : mNumStr;
            mNumgerLab.text = str;
        }
        gameObject.SetActive(true);
        if (info.BShowItemEffect)
        {
            StartCoroutine(WaitToAddEffect(info.Index));
        }
    }

    /// <summary>
    /// wait to add a effect
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    IEnumerator WaitToAddEffect(int index)
    {
        // Waits half a second per index so the cells light up in turn: index 0 at once, index 3
        // after 1.5 seconds.
        yield return new WaitForSeconds(index * 0.5f);
        EffectControl.Instance.IgnoreExitCreateEffect(eEffectType.HuoDeWuPin_UI_EF, transform, EffectControl.Instance.GetEffectLastTime(eEffectType.HuoDeWuPin_UI_EF));
    }

    public void CloseSelf()
    {
        gameObject.SetActive(false);
    }
}

public class GainItemData
{
    public int Index;
    public int ItemId;
    public int ItemNum;
    public bool bShowItemName;
    public bool BShowItemEffect;

    public GainItemData(int id, int num,int index, bool bShowItemName = false)
    {
        ItemId = id;
        ItemNum = num;
        this.Index = index;
        this.bShowItemName = bShowItemName;
        
    }

}
