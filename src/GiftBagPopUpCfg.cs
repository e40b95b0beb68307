/*
 * Holds one popup page's settings and turns its itemList of product ID strings into shop config
 * IDs. The GiftBagConfigIDList getter parses the strings, matches them against ConfigData's
 * ShopConfigList by CostId, reverses the result and keeps it as a cache while it is non-empty.
 */
using System;
using System.Collections.Generic;

public class GiftBagPopUpCfg
{

    public string PageName;
    public int Rate;
    public List<string> itemList = new List<string>();
    public ePopupType popupType;
    public bool hotArea;
    private List<int> _GiftBagConfigIDList = new List<int>();
    public List<int> GiftBagConfigIDList
    {
        get
        {
            // An empty list counts as uncached, so a page with no matches is rebuilt on every
            // read.
            if (_GiftBagConfigIDList != null && _GiftBagConfigIDList.Count > 0)
            {
                return _GiftBagConfigIDList;
            }
            else
            {
                if (_GiftBagConfigIDList == null)
                {
                    _GiftBagConfigIDList = new List<int>();

                }
                List<int> productList = new List<int>();
                for (int i = 0; i < itemList.Count; i++)
                {
                    int tag = 0;
                    // A failed parse leaves tag at 0, so "abc" and "0" are both dropped.
                    Int32.TryParse(itemList[i], out tag);
                    if (tag != 0)
                    {
                        productList.Add(tag);
                    }
                }

                ProductIDListToShopConfigIDList(productList, _GiftBagConfigIDList);
                // Example: items ["5","7"] with shop entries ID 100 (CostId 7) then ID 200 (CostId
                // 5) add [100,200], returned as [200,100].
                _GiftBagConfigIDList.Reverse();
                return _GiftBagConfigIDList;
            }

        }
    }


    /// <summary>
    /// Output follows ShopConfigList order, not input order; a repeated product adds its shop ID
    /// once per repeat, and a null list does nothing.
    /// </summary>
    public void ProductIDListToShopConfigIDList(List<int> ProductIDList, List<int> ShopConfigIDList)
    {
        if (null == ProductIDList || null == ShopConfigIDList)
        {
            return;
        }

        for (int j = 0; j < ConfigData.Instance.ShopConfigList.Count; j++)
        {
            for (int i = 0; i < ProductIDList.Count; i++)
            {
                if (ConfigData.Instance.ShopConfigList[j].CostId == ProductIDList[i])
                {
                    ShopConfigIDList.Add(ConfigData.Instance.ShopConfigList[j].ID);
                }
            }
        }
    }
}
