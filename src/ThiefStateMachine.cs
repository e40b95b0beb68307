using UnityEngine;
using UnityEngine.Scripting;


    /// <summary>
    /// SharedBetweenAnimators makes one instance serve every animator using this behaviour, so it
    /// must keep no per-animator state.
    /// </summary>
    [SharedBetweenAnimators]
    public class ThiefStateMachine : StateMachineBehaviour
    {
        public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            // Whichever animator enters Jump, the jump always goes to the singleton's thief, using
            // the shared static height.
            if (stateInfo.IsName("Jump"))
                SingletonOnAwake<ThiefContainer>.Instance.ThiefBehaviour.OnJump(ThiefBehaviour.m_staticJumpHeight);
        }

        //OnStateExit is called when a transition ends and the state machine finishes evaluating this state
        override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {

        }

        //OnStateUpdate is called on each Update frame between OnStateEnter and OnStateExit callbacks
        override public void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }

        //OnStateMove is called right after Animator.OnAnimatorMove(). Code that processes and affects root motion should be implemented here
        override public void OnStateMove(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {

        }

        //OnStateIK is called right after Animator.OnAnimatorIK(). Code that sets up animation IK (inverse kinematics) should be implemented here.
        override public void OnStateIK(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {

        }
    }
