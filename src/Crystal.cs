/*
 * Handles a spinning pickup. When a collider tagged Cube enters its trigger, it destroys the
 * crystal object, plays the sound only if the Sound preference is 0, and shows a bonus label. It
 * also starts the collected animation and adds the bonus to the saved Crystals count, with the
 * bonus tier chosen from the saved Score.
 */
using UnityEngine;
public class Crystal : MonoBehaviour
{
    public GameObject crystal;
    public UnityEngine.UI.Text collected_text;
    public Animator collected_animt;
    public AudioSource audio_collected;

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Cube")
        {
            // Destroy takes effect at the end of the frame, so the rest of this handler still
            // runs.
            Destroy(crystal);

            // Tiers, traced: a score of 500 gives +1; a score of 1500 with a saved Distance of 100
            // gives +2; a score of 2500 with a Distance of 2500 gives only +3.
            if (PlayerPrefs.GetInt("Score") < 1000)
            {
                if (PlayerPrefs.GetInt("Sound") == 0)
                {
                    audio_collected.Play();
                }



                collected_text.text = "+1";
                // CrystalCollected clears this flag when the animation state exits.
                collected_animt.SetBool("collected", true);

                // player gets the crystal
                PlayerPrefs.SetInt("Crystals", PlayerPrefs.GetInt("Crystals") + 1);
            }

            if (PlayerPrefs.GetInt("Score") > 1000 && PlayerPrefs.GetFloat("Distance") < 2000)
            {
                if (PlayerPrefs.GetInt("Sound") == 0)
                {
                    audio_collected.Play();
                }

                collected_text.text = "+2";
                collected_animt.SetBool("collected", true);

                // player gets the crystal
                PlayerPrefs.SetInt("Crystals", PlayerPrefs.GetInt("Crystals") + 2);
            }
            if (PlayerPrefs.GetInt("Score") > 2000)
            {
                if (PlayerPrefs.GetInt("Sound") == 0)
                {
                    audio_collected.Play();
                }

                collected_text.text = "+3";
                collected_animt.SetBool("collected", true);

                // player gets the crystal
                PlayerPrefs.SetInt("Crystals", PlayerPrefs.GetInt("Crystals") + 3);
            }
        }
    }

    void Update()
    {
        crystal.transform.Rotate(0f, 1f, 0f, Space.World);
    }
}
