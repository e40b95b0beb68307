using System;
using UnityEngine;

/// <summary>
/// 全局配置: the server addresses come from a setting (environment variable), and point at
/// 127.0.0.1 when it is not set.
/// </summary>
public class GlobalConfig
{
    /// <summary>
    /// Address every request is posted to; the endpoint ("game/userData", ...) is appended.
    /// </summary>
    public static string server_base_url = GetSetting("GAME_SERVER_URL", "http://127.0.0.1:8090/");

    /// <summary>
    /// Address of the files the server keeps (images, Config/AssetBundleVersionConfig.txt).
    /// </summary>
    public static string SERVER_RESOURCE_URL = GetSetting("GAME_RESOURCE_URL", server_base_url);

    /// <summary>
    /// 跳过新手引导
    /// </summary>
    public static bool bIsSkipTutorial = false;

    public static string ChannelId
    {
        get { return SkyNet.GetChannelId(); }
    }

    public static string DeviceId
    {
        get { return SystemInfo.deviceUniqueIdentifier; }
    }

    public static string GetAppKey
    {
        get { return SkyNet.api_key; }
    }

    public static int GetPlatformId
    {
        get { return Application.platform == RuntimePlatform.Android ? 1 : 0; }
    }

    public static string GetVersion
    {
        get { return SkyNet.getVersion(); }
    }

    static string GetSetting(string name, string defaultValue)
    {
        string value = Environment.GetEnvironmentVariable(name);
        if (string.IsNullOrEmpty(value))
        {
            return defaultValue;
        }
        return value.EndsWith("/") ? value : value + "/";
    }
}
