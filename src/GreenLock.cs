/*
 * Hides the lock label and image each frame while the stored Green flag equals 1, and shows them
 * for any other value, including a missing key.
 */
using UnityEngine;
using UnityEngine.UI;
public class GreenLock : MonoBehaviour
{
    public Text tx; public RawImage rimg;
    void Update()
    {
        if (PlayerPrefs.GetInt("Green") == 1)
        {
            tx.enabled = false;
            rimg.enabled = false;
        }
        else 
        {
            tx.enabled = true;
            rimg.enabled = true;
        }
    }
}
