/*
 * On load, picks this object's renderer material from the saved GroundMat index: 0 white, 1 dark,
 * 2 red, 3 blue, 4 yellow. Any other value leaves the assigned material in place, and an unset key
 * reads 0, which gives white. The order matches GroundUpdate's texture mapping, so the two must
 * change together.
 */
using UnityEngine;

public class EnvironmentUpdate : MonoBehaviour
{
    [SerializeField] Material white;
    [SerializeField] Material red;
    [SerializeField] Material yellow;
    [SerializeField] Material blue;
    [SerializeField] Material dark;
    void Awake()
    {
        if (PlayerPrefs.GetInt("GroundMat") == 0)
        {
            GetComponent<Renderer>().material = white;
        }

        if (PlayerPrefs.GetInt("GroundMat") == 1)
        {
            GetComponent<Renderer>().material = dark;
        }

        if (PlayerPrefs.GetInt("GroundMat") == 2)
        {
            GetComponent<Renderer>().material = red;
        }

        if (PlayerPrefs.GetInt("GroundMat") == 3)
        {
            GetComponent<Renderer>().material = blue;
        }

        if (PlayerPrefs.GetInt("GroundMat") == 4)
        {
            GetComponent<Renderer>().material = yellow;
        }
    }

}
