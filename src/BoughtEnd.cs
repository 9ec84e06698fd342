/*
 * Clears the animator's Bought flag as the attached state exits.
 */
using UnityEngine;
public class BoughtEnd : StateMachineBehaviour
{
    public override void OnStateExit(Animator animator, AnimatorStateInfo animatorStateInfo, int layerIndex)
    {
        animator.SetBool("Bought", false);
    }
}
