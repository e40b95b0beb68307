/*
 * Pet animation callback names, the same strings as the matching CHARACTER_ANIMATION_CALLBACK
 * constants.
 */
using UnityEngine;

public struct NEW_PET_ANIMATION_CALLBACK
{
    public const string AnimationCallBack = "AnimationCallBack";
    public const string Idle01Finish      = "Idle01Finish"     ;
    public const string Idle02Finish      = "Idle02Finish"     ;
}
