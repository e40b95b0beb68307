using UnityEngine;

/// <summary>
/// Newest version of the Android build and its notes, for the update prompt (GameUpdatePopUp).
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
}
