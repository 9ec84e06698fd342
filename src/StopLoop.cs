/*
 * When its animator state exits, resets that animator's Bought bool to false, the flag SelectSky
 * and SelectWood set to true.
 */
using UnityEngine;

public class StopLoop : StateMachineBehaviour
{
    // Stop button
    public Animator animt;

    public override void OnStateExit(Animator animator, AnimatorStateInfo animatorStateInfo, int layerIndex)
    {
        animator.SetBool("Bought", false);
    }
}
