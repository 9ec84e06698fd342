/*
 * Clears the superjump bool when its animator state exits.
 */
using UnityEngine;

public class SuperJump : StateMachineBehaviour
{
    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        animator.SetBool("superjump", false);
    }
}
