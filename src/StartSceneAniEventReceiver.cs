/*
 * Forwards the level-up animation event to the nearest StartSceneBuildController on this object or
 * its parents, and does nothing when none is found.
 */
using UnityEngine;

public class StartSceneAniEventReceiver : MonoBehaviour {

    public void OnLevelUpAniEnd()
    {
        StartSceneBuildController kControl = NGUITools.FindInParents<StartSceneBuildController>(transform);
        if(kControl != null)
        {
            kControl.OnLevelUpAniEnd();
        }
    }
}
