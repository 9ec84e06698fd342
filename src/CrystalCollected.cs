/*
 * Clears the collected flag that Crystal sets, on state exit, so the next pickup replays the
 * animation.
 */
using UnityEngine;

public class CrystalCollected : StateMachineBehaviour
{
    override public void OnStateExit(Animator animator, AnimatorStateInfo animatorStateInfo, int layerIndex)
    {
        animator.SetBool("collected", false);
    }
    
}
