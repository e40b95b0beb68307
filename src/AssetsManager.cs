using UnityEngine;

/// <summary>
/// Loads assets that were not loaded ahead when they are first asked for, and hands them to
/// their owner: sound clips to AudioManager, letter prefabs to LetterModelPool.
/// </summary>
public class AssetsManager : SingletonOnAwake<AssetsManager>
{
    /// <summary>
    /// Loads the clip of kSound and registers it with AudioManager; a missing clip is not
    /// registered.
    /// </summary>
    public void ForceLoadAudioClip(Sound kSound)
    {
        AudioClip kClip = Resources.Load<AudioClip>(AudioManager.GetClipPathBySoundType(kSound));
        if (kClip != null)
        {
            SingletonOnAwake<AudioManager>.Instance.AddLoadClip(kSound, kClip);
        }
    }

    /// <summary>
    /// Loads the letter prefab of the code and registers it with LetterModelPool; a missing
    /// prefab is not registered.
    /// </summary>
    public void ForceLoadLetterItem(string strCode)
    {
        GameObject kPrefab = Resources.Load<GameObject>(LetterModelPool.GetLetterModelPathByItemName(strCode));
        if (kPrefab != null)
        {
            SingletonOnAwake<LetterModelPool>.Instance.AddLoadLetter(strCode, kPrefab.transform);
        }
    }
}
