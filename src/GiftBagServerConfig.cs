/*
 * Holds one gift bag's server data: product, text, image URLs at three qualities and its rewards.
 * After loading, OnLoadedFinish copies the untyped rewardList, whose element type TypeForName
 * names as RewardServerConfig, into the typed RewardList array. The readiness properties and
 * banner getter prefix GlobalConfig.SERVER_RESOURCE_URL to the stored relative URLs and query
 * ImageCacheMgr for the cached image.
 */
using System;
using System.Collections;
using UnityEngine;

public class GiftBagServerConfig : IBaseDataObject
{
    public int productID
    {
        get;
        set;
    }

    public string descr
    {
        get;
        set;
    }

    public string imgUrl
    {
        get;
        set;
    }

    public string imgUrlMedium
    {
        get;
        set;
    }

    public string imgUrlLow
    {
        get;
        set;
    }

    private ArrayList _rewardList;

    public ArrayList rewardList
    {
        get { return _rewardList; }
        set { _rewardList = value; }
    }

    public RewardServerConfig[] RewardList
    {
        get; set;
    }

    public string buttonDesc
    {
        get; set;
    }

    public string buttonUrl
    {
        get; set;
    }

    public string bannerUrl
    {
        get; set;
    }

    public bool IsBackgroundTextureReady
    {
        get
        {
            // The background URL comes from GiftBagMgr rather than from a single field of this
            // object.
            string url = GiftBagMgr.Instance.GetBgImgUrl(this);
            return ImageCacheMgr.IsImageReadyFromFullURL(GlobalConfig.SERVER_RESOURCE_URL + url);
        }
    }

    public bool IsButtonTextureReady
    {
        get { return ImageCacheMgr.IsImageReadyFromFullURL(GlobalConfig.SERVER_RESOURCE_URL + buttonUrl); }
    }

    public bool IsBannerTextureReady
    {
        get { return ImageCacheMgr.IsImageReadyFromFullURL(GlobalConfig.SERVER_RESOURCE_URL + bannerUrl); }
    }

    public Texture2D GetBannerTexture
    {
        get
        {
            return ImageCacheMgr.getImageFromLocal(GlobalConfig.SERVER_RESOURCE_URL + bannerUrl, 591, 237);
        }
    }

    public override Type TypeForName(string name)
    {
        if (name.Equals("rewardList"))
        {
            return typeof(RewardServerConfig);
        }

        return base.TypeForName(name);
    }

    public override void OnLoadedFinish()
    {
        base.OnLoadedFinish();
        // rewardList must be set by now; any element that is not a RewardServerConfig becomes null
        // in the array.
        RewardList = new RewardServerConfig[rewardList.Count];
        for (int i = 0; i < rewardList.Count; i++)
        {
            RewardList[i] = rewardList[i] as RewardServerConfig;
        }
    }

}
