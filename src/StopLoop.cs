using UnityEngine;

public class StopLoop : StateMachineBehaviour
{
    // Stop button
    public Animator animt;

    /// <summary>
    /// Clears "Bought" when the state exits, so the purchase animation can play again.
    /// </summary>
    private void OnStateExit()
    {
        animt.SetBool("Bought", false);
    }
}
