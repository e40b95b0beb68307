using System.Collections;
using UnityEngine;

/// <summary>
/// Newest version of the Android build and its notes, for the update prompt (GameUpdatePopUp),
/// from the server's version file that BundleVersionPreLoader reads too: lines
/// "appVersion:resourceVersion[:notes]", the line of the highest app version giving both.
/// bIsActive only on Android, where SkyNet can send the player to the update.
/// </summary>
public class AndroidVersionManager : SingletonOnAwake<AndroidVersionManager>
{
    public bool bIsActive = false;
    public string NewVersion = string.Empty;
    public string VersionTips = string.Empty;

    public override void Awake()
    {
        base.Awake();
        bIsActive = Application.platform == RuntimePlatform.Android;
    }

    IEnumerator Start()
    {
        WWW www = new WWW(GlobalConfig.SERVER_RESOURCE_URL + "Config/AssetBundleVersionConfig.txt");
        yield return www;
        if (www.error != null)
        {
            yield break;
        }
        System.Version kNewest = null;
        foreach (string strLine in www.text.Replace("\r", string.Empty).Split('\n'))
        {
            string[] arrFields = strLine.Split(new[] { ':' }, 3);
            System.Version kVersion;
            if (System.Version.TryParse(arrFields[0], out kVersion) && (kNewest == null || kVersion > kNewest))
            {
                kNewest = kVersion;
                NewVersion = arrFields[0];
                VersionTips = arrFields.Length > 2 ? arrFields[2] : string.Empty;
            }
        }
    }
}
