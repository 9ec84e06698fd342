/*
 * Plays the assigned click sound whenever a UI element calls Click.
 */
using UnityEngine;

public class ClickSound : MonoBehaviour
{
    // Icon click sound
    public AudioSource audio_clicked;

    public void Click()
    {
        audio_clicked.Play();
    }
}
