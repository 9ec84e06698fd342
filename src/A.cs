using UnityEngine;
using UnityEngine.SceneManagement;
public class A : StateMachineBehaviour
{
    public void OnStateExit()
    {
        // The default single mode replaces every open scene with Game.
        SceneManager.LoadScene("Game");
    }
}
