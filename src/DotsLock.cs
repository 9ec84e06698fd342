/*
 * Hides the lock label and image each frame once the stored Triangles flag equals 1. It shows them
 * for any other value, including a missing key, which reads as 0.
 */
using UnityEngine;
using UnityEngine.UI;
public class DotsLock : MonoBehaviour
{
    public Text tx; public RawImage rimg;
    void Update()
    {
        if (PlayerPrefs.GetInt("Triangles") == 1)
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
