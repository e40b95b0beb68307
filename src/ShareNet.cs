/*
 * Lazily created singleton that holds the share settings read from server config. Init parses a
 * "flag|path" string and preloads the picture, and mShareTex loads that picture from the local
 * image cache.
 */
using UnityEngine;
public class ShareNet
{
    public bool bShowShare;

    public string mPicPath = string.Empty;

    private static ShareNet _instance;

    public static ShareNet Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new ShareNet();
            }
            return _instance;
        }
    }

    public Texture mShareTex
    {
        get
        {
            // Built on every get from the resource URL plus the path and ".png", at 512 by 512.
            return ImageCacheMgr.getImageFromLocal(GlobalConfig.SERVER_RESOURCE_URL + mPicPath + ".png", 512, 512);
        }
    }

    public void Init()
    {
        string strConfig = ServerConfig.GetConfig(ServerConfigType.Share);
        if (!string.IsNullOrEmpty(strConfig))
        {
            // For example, "1|a@b" gives bShowShare true and mPicPath "a/b". Any other field count
            // keeps the defaults, and a non-numeric flag makes int.Parse throw.
            string[] args = strConfig.Split('|');
            if (args != null && args.Length == 2)
            {
                bShowShare = int.Parse(args[0]) == 1;
                mPicPath = args[1].Replace('@', '/');
            }
            if (!string.IsNullOrEmpty(mPicPath))
            {
                SingletonOnAwake<ImagePreLoader>.Instance.CheckImage(GlobalConfig.SERVER_RESOURCE_URL + mPicPath + ".png", null, 512, 512, false);
            }
        }
    }
}
