/*
 * Stores 2 under tut to mark the tutorial as skipped, then loads MainMenu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SkipTutorial : MonoBehaviour
{
    public void Skip()
    {
        PlayerPrefs.SetInt("tut", 2);
        SceneManager.LoadScene("MainMenu");
    }
}
