/*
 * Flips the Sound key between 0 and 1 and shows the matching one of two buttons. Sound 1 shows
 * OffBtn and Sound 0 shows OnBtn, and StartBackgroundMusic plays music only for 0.
 */
using UnityEngine;

public class SoundBtn : MonoBehaviour
{
    [SerializeField]
    private GameObject OnBtn;

    [SerializeField]
    private GameObject OffBtn;

    private void Start()
    {
        // On start the buttons follow the saved value; any other value leaves both as the scene
        // set them.
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            OnBtn.SetActive(false);
            OffBtn.SetActive(true);
        }

        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            OnBtn.SetActive(true);
            OffBtn.SetActive(false);
        }
    }
    public void Clicked()
    {
        // A missing key reads as 0, so the first click stores 1 and shows OffBtn.
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            PlayerPrefs.SetInt("Sound", 1);
            OnBtn.SetActive(false);
            OffBtn.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("Sound") == 1)
        {
            PlayerPrefs.SetInt("Sound", 0);
            OnBtn.SetActive(true);
            OffBtn.SetActive(false);
        }
    }
}
