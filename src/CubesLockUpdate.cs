/*
 * Each frame hides the lock label and image when the preference keyed by name equals 1; any other
 * value, including an unset key, shows them.
 */
using UnityEngine;
using UnityEngine.UI;
public class CubesLockUpdate : MonoBehaviour
{
    [SerializeField] Text tx;
    [SerializeField] RawImage rimg;
    [SerializeField] string name; 
    // Update is called once per frame
    void Update()
    {
        if (PlayerPrefs.GetInt(name) == 1)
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
