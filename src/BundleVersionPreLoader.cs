/*
 * Downloads a version config text from the resource server and stores, in PlayerPrefs under
 * "ResourceVersion", the resource version listed for the running app version. Progress ends at 1
 * whether the download succeeds, fails or times out, so the loading sequence moves on in every
 * case.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 解析AssetBundleVersionConfig文件，为PlayerPrefs赋值版本号数据
/// </summary>
public class BundleVersionPreLoader : PreLoadBase
{

    public override IEnumerator LoadData()
    {
        float overtime = 0;
        m_dProgress = 0;
        m_strProgressingTips = "正在加载AssetBundleVersionConfig文件...";

        // 解析
        WWW www = new WWW(GlobalConfig.SERVER_RESOURCE_URL + "Config/AssetBundleVersionConfig.txt");
        while (!www.isDone)
        {
            overtime += Time.deltaTime;
            // overtime adds up frame times. After 5 seconds of waiting the loader gives up and
            // leaves PlayerPrefs unchanged.
            if (overtime >= 5)
            {
                Debug.LogError("加载BundleVersionPreLoader超时..");
                m_dProgress = 1;
                yield break;
            }
            yield return null;
        }


        if (www.error == null)
        {
			Debug.Log(www.text);
            // Stripping carriage returns lets lines ending in "\r\n" split cleanly on '\n'.
            string configStr = www.text.Replace("\r", string.Empty);
            string[] configStrs = configStr.Split('\n');
            for (int i = 0; i < configStrs.Length; i++)
            {
                // Lines look like "<appVersion>:<number>". Only lines whose version part equals the
                // app version followed by ':' match, and the last matching line wins.
                if (configStrs[i].StartsWith(Application.version + ":"))
                {
                    string[] strs = configStrs[i].Split(':');
                    int version = -1;
                    // For app version 1.2, the line "1.2:7" stores 7. A part after the colon that
                    // is not an integer is ignored.
                    if (int.TryParse(strs[1], out version))
                    {
                        PlayerPrefs.SetInt("ResourceVersion", version);
                    }
                }
            }
        }
        m_dProgress = 1;

    }
}
