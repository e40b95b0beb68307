/*
 * Reacts to the character Animator's state changes. Each enter and exit maps the state to a name
 * listed in eCharacterState, then runs the game-side work for that state through PlayerController,
 * AudioManager and the animator's own parameters. The name is then forwarded to the
 * CharacterModelController on the animator's object. SharedBetweenAnimators makes one instance
 * serve every Animator using it, so the class keeps no fields and reads or writes everything
 * through the animator argument.
 */
using UnityEngine;

/// <summary>
/// 这个类是用来控制人物的状态图的，有些人物状态图需要驱动人物的一些逻辑
/// </summary>
[SharedBetweenAnimatorsAttribute]
public class CharacterStateMachine : StateMachineBehaviour
{
    /// <summary>
    /// 当状态机机进入某个状态时调用
    /// </summary>
    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        // Unknown states resolve to eCharacterState.Nor, which matches no case below but is still
        // forwarded to the model controller.
        string strStateName = getCharacterStateByStateInfo(stateInfo);

        switch (strStateName)
        {
            case eCharacterState.RunningBlend: PreGameMode.READY_2_RUN = true; break;
            case eCharacterState.Slide:
                // The slide collider set on entry is paired with ResetCharacterControllerCollider
                // in OnStateExit, once per visit.
                PlayerController.Instance.SetSlideCharacterControllerCollider();
                animator.SetBool(CHARACTER_ANIMATOR_PARAMETER.BJump2Slide, false);
                SingletonOnAwake<AudioManager>.Instance.PlayGameEffectsMusic(Sound.Hr_run_roll);
                break;
            case eCharacterState.Jump:
                animator.SetBool(CHARACTER_ANIMATOR_PARAMETER.BJumpOnLand, false);
                // The height is read once on entry and used for both the clip and the jump.
                // OnStateExit then resets gravity, animation speed and jump height.
                float fJumpHeight = animator.GetFloat(CHARACTER_ANIMATOR_PARAMETER.FJumpHeight);
                PlayerController.Instance.mCharacterAnimModel.UpdateJumpClipState(fJumpHeight);
                PlayerController.Instance.OnJump(fJumpHeight);
                break;
            case eCharacterState.ChangeTrack:
                // The threshold is rounded first: 0.4 gives 0 and the left-change sound, while 0.6
                // gives 1 and the right-change sound, as does any other nonzero result.
                SingletonOnAwake<AudioManager>.Instance.PlayGameEffectsMusic(
                    (Mathf.RoundToInt(animator.GetFloat(CHARACTER_ANIMATOR_PARAMETER.ChangeTrackThresholds)) ==
                     0)
                        ? Sound.Hr_run_change_left
                        : Sound.Hr_run_change_right);
                break;
            case eCharacterState.Stumble:
                // Same rounding: 0 plays the crash sound and any other value the other hit sound.
                SingletonOnAwake<AudioManager>.Instance.PlayGameEffectsMusic(
                    (Mathf.RoundToInt(animator.GetFloat(CHARACTER_ANIMATOR_PARAMETER.StumbleThresholds)) == 0)
                        ? Sound.Hr_broy_hit_game_crash
                        : Sound.Hr_broy_hit_game_replicate);
                break;
            case eCharacterState.Fight:
                // Clicks are counted from zero on each entry into Fight; OnStateExit reads the
                // count to choose the next fight blend value.
                animator.SetInteger(CHARACTER_ANIMATOR_PARAMETER.ClickAttackBossNum, 0);
                break;
        }

        // Runs after the switch for every state, including Nor, so the model controller sees every
        // enter.
        CharacterModelController temp = animator.GetComponent<CharacterModelController>();
        if (temp != null)
        {
            temp.OnStateEnter(strStateName);
        }
    }

    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        string strStateName = getCharacterStateByStateInfo(stateInfo);
        switch (strStateName)
        {
            case eCharacterState.Slide:
                PlayerController.Instance.ResetCharacterControllerCollider();
                break;
            case eCharacterState.Jump:
                PlayerController.Instance.ResetGravity();
                PlayerController.Instance.ResetAniSpeed();
                PlayerController.Instance.ResetJumpHeight();
                break;
            case eCharacterState.Fight:
                int tempClickAttackBossNum = animator.GetInteger(CHARACTER_ANIMATOR_PARAMETER.ClickAttackBossNum);
                // With at least one click, FightThresholds steps 0 to 1, 1 to 2 and 2 back to 0,
                // so successive fights cycle through three blend values. A value that rounds to
                // anything else is left unchanged. With no clicks, both parameters return to 0.
                if (tempClickAttackBossNum > 0)
                {
                    int tempFightThresholds =
                        Mathf.RoundToInt(animator.GetFloat(CHARACTER_ANIMATOR_PARAMETER.FightThresholds));
                    switch (tempFightThresholds)
                    {
                        case 0:
                            animator.SetFloat(CHARACTER_ANIMATOR_PARAMETER.FightThresholds, 1f);
                            break;
                        case 1:
                            animator.SetFloat(CHARACTER_ANIMATOR_PARAMETER.FightThresholds, 2f);
                            break;
                        case 2:
                            animator.SetFloat(CHARACTER_ANIMATOR_PARAMETER.FightThresholds, 0);
                            break;
                    }
                }
                else
                {

                    animator.SetFloat(CHARACTER_ANIMATOR_PARAMETER.FightThresholds, 0);
                    animator.SetInteger(CHARACTER_ANIMATOR_PARAMETER.ClickAttackBossNum, 0);

                }
                break;
        }

        CharacterModelController temp = animator.GetComponent<CharacterModelController>();
        if (temp != null)
        {
            temp.OnStateExit(strStateName);
        }
    }

    // OnStateMove is called right after Animator.OnAnimatorMove(). Code that processes and affects root motion should be implemented here
    public override void OnStateMove(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
    }

    // OnStateIK is called right after Animator.OnAnimatorIK(). Code that sets up animation IK (inverse kinematics) should be implemented here.
    public override void OnStateIK(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
    }

    public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {

    }

    /// <summary>
    /// Tests names in list order and returns the first match, so an earlier entry wins over a later
    /// one that also matches. States outside the list give Nor.
    /// </summary>
    public static string getCharacterStateByStateInfo(AnimatorStateInfo stateInfo)
    {
        var tempLen = eCharacterState.m_staticCharacterStates.Count;
        for (int i = 0; i < tempLen; i++)
        {
            if (stateInfo.IsName(eCharacterState.m_staticCharacterStates[i]))
            {
                return eCharacterState.m_staticCharacterStates[i];
            }
        }
        return eCharacterState.Nor;
    }
}
