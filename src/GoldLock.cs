/*
 * Hides the lock label and image each frame while the stored Gold flag equals 1, and shows them
 * for any other value, including a missing key.
 */
using UnityEngine;
using UnityEngine.UI;
public class GoldLock : MonoBehaviour
{
    public Text tx; public RawImage rimg;
    void Update()
    {
        if (PlayerPrefs.GetInt("Gold") == 1)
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
