/*
 * Lazily created singleton that links notice data to configs and the image cache. Init starts the
 * notice request. The class also maps a product ID to a shop entry, and checks for and loads the
 * banner image from the server resource URL joined with the notice image path.
 */
using UnityEngine;
using System.Collections.Generic;
public class NoticeMessageData
{
    private static NoticeMessageData _instance;
    public static NoticeMessageData Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new NoticeMessageData();
            }
            return _instance;
        }
    }
    public void Init()
    {
        NoticeManager.RequestNotice();
    }
    public Cfg_ShopConfig FindShopIdAsProductId(int productId)
    {
        Dictionary<int, Cfg_ShopConfig> shopDic = ConfigData.Instance.ShopConfigDic;
        // Scans every shop entry and returns the first whose CostId equals productId, in
        // dictionary enumeration order. Returns null when none match.
        foreach (KeyValuePair<int, Cfg_ShopConfig> product in shopDic)
        {
            if (product.Value.CostId == productId)
            {
                return product.Value;
            }
        }
        return null;
    }

    public bool IsBackgroundTextureReady
    {
        get
        {
            string url = NoticeManager.noticeImageUrl;
            if (ImageCacheMgr.IsImageReadyFromFullURL(GlobalConfig.SERVER_RESOURCE_URL + url))
            {
                return true;
            }
            return false;
        }
    }
    public Texture2D GetBannerTexture
    {
        get 
        {
            string url = NoticeManager.noticeImageUrl;
            // The banner is loaded at 591 by 237.
            Texture2D tex = (ImageCacheMgr.getImageFromLocal(GlobalConfig.SERVER_RESOURCE_URL + url, 591, 237));
            return tex;
        }
    }
}
