/*
 * On load, puts one texture on the ground, ramp and tunnel materials. The texture is chosen by the
 * saved GroundMat index, in the same order EnvironmentUpdate uses: 0 white, 1 dark, 2 red, 3 blue,
 * 4 yellow. An index outside 0 to 4 leaves the textures as they were, and an unset key reads 0,
 * which gives white.
 */
using UnityEngine;

public class GroundUpdate : MonoBehaviour
{
    [SerializeField] Texture Red;
    [SerializeField] Texture White;
    [SerializeField] Texture Blue;
    [SerializeField] Texture Dark;
    [SerializeField] Texture Yellow;
    [SerializeField] private Material groundMat;
    [SerializeField] private Material tunnelMat;
    [SerializeField] private Material rampMat;
    [SerializeField] private string userId;



    /// <summary>
    /// Awake runs before the first frame renders, so the chosen textures are in place from the
    /// start.
    /// </summary>
    void Awake()
    {
        if (PlayerPrefs.GetInt("GroundMat") == 0)
        {
            groundMat.mainTexture = White;
            rampMat.mainTexture = White;
            tunnelMat.mainTexture = White;
        }
        if (PlayerPrefs.GetInt("GroundMat") == 1)
        {
            groundMat.mainTexture = Dark;
            rampMat.mainTexture = Dark;
            tunnelMat.mainTexture = Dark;
        }
        if (PlayerPrefs.GetInt("GroundMat") == 2)
        {
            groundMat.mainTexture = Red;
            rampMat.mainTexture = Red;
            tunnelMat.mainTexture = Red;
        }
        if (PlayerPrefs.GetInt("GroundMat") == 3)
        {
            groundMat.mainTexture = Blue;
            rampMat.mainTexture = Blue;
            tunnelMat.mainTexture = Blue;
        }
        if (PlayerPrefs.GetInt("GroundMat") == 4)
        {
            groundMat.mainTexture = Yellow;
            rampMat.mainTexture = Yellow;
            tunnelMat.mainTexture = Yellow;
        }
    }
    
}
