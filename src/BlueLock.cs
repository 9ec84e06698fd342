/*
 * Each frame hides the lock label and image when the Blue preference is 1 and shows them
 * otherwise; an unset key reads 0, so it starts locked.
 */
using UnityEngine;
using UnityEngine.UI;
public class BlueLock : MonoBehaviour
{
    public Text tx;
    public RawImage rimg;
    // Update is called once per frame
    void Update()
    {
        if (PlayerPrefs.GetInt("Blue") == 1)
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
