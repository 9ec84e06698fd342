/*
 * Recycles ground tiles by jumping each one forward when it leaves view. On load it also sets the
 * shared ground, ramp and tunnel materials to the texture picked by the stored GroundMat value.
 * The stored Ground value holds the next free z position; each recycled tile claims it and
 * advances it by 60.
 */
using UnityEngine;

public class GroundTileMovement : MonoBehaviour
{

    [SerializeField] Texture Red;
    [SerializeField] Texture White;
    [SerializeField] Texture Blue;
    [SerializeField] Texture Dark;
    [SerializeField] Texture Yellow;
    [SerializeField] Material groundMat;
    [SerializeField] Material tunnelMat;
    [SerializeField] Material rampMat;
    public Transform pos;
    private void Awake()
    {
        // Values 0 to 4 pick White, Dark, Red, Blue and Yellow; any other value leaves the
        // textures as they are. Changing a Material asset's texture affects every renderer that
        // uses it.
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
    void OnBecameInvisible()
    {
        // With Ground at 120, the tile moves to (0, 0, 120) and Ground becomes 180; x and y reset
        // to 0.
        pos.position = new Vector3(0,0,PlayerPrefs.GetInt("Ground"));
        PlayerPrefs.SetInt("Ground", PlayerPrefs.GetInt("Ground") + 60);
    }
}
