/*
 * Every physics step, hides the locked overlay when the preference keyed by name is 1 and shows it
 * otherwise.
 */
using UnityEngine;

public class GroundLockUpdate : MonoBehaviour
{
    [SerializeField] GameObject locked;
    [SerializeField] string name;
    void FixedUpdate()
    {
        if (PlayerPrefs.GetInt(name) == 1)
        {
            locked.SetActive(false);
        }
        else
        {
            locked.SetActive(true);
        }
    }
}
