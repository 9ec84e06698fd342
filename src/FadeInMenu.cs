/*
 * Loads the Game scene, replacing the current one, when the animator leaves the state this
 * behaviour is attached to.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class FadeInMenu : StateMachineBehaviour
{
    public override void OnStateExit(Animator animator, AnimatorStateInfo animatorStateInfo, int layerIndex)
    {
        SceneManager.LoadScene("Game");
    }
}
