using UnityEngine;

/// <summary>
/// The holder of the player's character model under PlayerController: the model of the selected
/// character is spawned here from CharacterPreLoader (mChacheModelGo), and the animator calls of
/// the run and of the town go to it.
/// </summary>
public class CharacterAnimModel : MonoBehaviour
{
    /// <summary>
    /// Jump height the jump clip is made for; a higher jump slows the clip so it lasts the flight.
    /// </summary>
    public const float CLIP_JUMP_HEIGHT = 2f;

    [HideInInspector]
    public CharacterModelController mChacheModelGo;

    /// <summary>
    /// Puts the model of iCharId here, recycling the one shown before; a model of the same
    /// character is kept.
    /// </summary>
    public void SetModel(int iCharId, bool bPlaySound)
    {
        if (mChacheModelGo != null)
        {
            if (mChacheModelGo.Config != null && mChacheModelGo.Config.ID == iCharId)
            {
                return;
            }
            CharacterPreLoader.Instance.RecycleElfModel(mChacheModelGo);
            mChacheModelGo = null;
        }
        mChacheModelGo = CharacterPreLoader.Instance.CreatElfModel(iCharId, true, bPlaySound, transform);
    }

    public void SetTrigger(string parameter)
    {
        if (mChacheModelGo != null)
        {
            mChacheModelGo.SetTrigger(parameter);
        }
    }

    public void SetFloat(string parameter, float dValue)
    {
        if (mChacheModelGo != null)
        {
            mChacheModelGo.SetFloat(parameter, dValue);
        }
    }

    public void SetBool(string parameter, bool bValue)
    {
        if (mChacheModelGo != null)
        {
            mChacheModelGo.SetBool(parameter, bValue);
        }
    }

    public void SetInteger(string parameter, int iValue)
    {
        if (mChacheModelGo != null)
        {
            mChacheModelGo.SetInteger(parameter, iValue);
        }
    }

    public int GetInteger(string parameter)
    {
        return mChacheModelGo != null ? mChacheModelGo.GetInteger(parameter) : 0;
    }

    /// <summary>
    /// The hammer poses of the town's building upgrade replace the idle; leaving them lets the
    /// hammer state exit.
    /// </summary>
    public void SetHammerState(bool bHammer)
    {
        SetBool(CHARACTER_ANIMATOR_PARAMETER.BHammer2Exit, !bHammer);
        if (!bHammer)
        {
            SetTrigger(CHARACTER_ANIMATOR_PARAMETER.TForceIdle);
        }
    }

    /// <summary>
    /// Picks the jump clip for the height (0 normal, 1 high) and plays it slower the higher the
    /// jump goes, e.g. a 4 m jump at half speed.
    /// </summary>
    public void UpdateJumpClipState(float fJumpHeight)
    {
        SetFloat(CHARACTER_ANIMATOR_PARAMETER.JumpThresholds, fJumpHeight > CLIP_JUMP_HEIGHT ? 1f : 0f);
        if (mChacheModelGo != null)
        {
            mChacheModelGo.SetAnimatorSpeed(Mathf.Min(1f, CLIP_JUMP_HEIGHT / Mathf.Max(fJumpHeight, 0.01f)));
        }
    }

    public void ResetAniSpeed()
    {
        if (mChacheModelGo != null)
        {
            mChacheModelGo.SetAnimatorSpeed(1f);
        }
    }
}
