/*
 * A StateMachineBehaviour whose state-enter and state-machine enter and exit overrides all have
 * empty bodies.
 */
using UnityEngine;

public class TargetBaseAnimatorManager : StateMachineBehaviour
{
    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }

    public override void OnStateMachineEnter(Animator animator, int stateMachinePathHash) { }

    public override void OnStateMachineExit(Animator animator, int stateMachinePathHash) { }
}
