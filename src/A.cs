/*
 * Loads the Game scene whenever the animator exits the state that carries this behaviour.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class A : StateMachineBehaviour
{
    public override void OnStateExit(Animator animator, AnimatorStateInfo animatorStateInfo, int layerIndex)
    {
        SceneManager.LoadScene("Game");
    }
}
