/*
 * Enables the music source when Sound is 0 or unset and disables it when Sound is 1; other values
 * leave it as the scene set it.
 */
using UnityEngine;

public class StartBackgroundMusic : MonoBehaviour
{
    [SerializeField]
    private AudioSource music;

    private void Start()
    { 
        if(PlayerPrefs.GetInt("Sound") == 0)
        {
      music.enabled = true;
        }
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
          music.enabled = false;
        }
    }
}
