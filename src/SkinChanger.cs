/*
 * Applies the saved skin when the player becomes visible. The Cube value, from 0 to 11, picks the
 * material, and the point light is switched on with a matching colour or switched off. The method
 * also clamps a negative crystal count to zero and caps the frame rate at 60.
 */
using UnityEngine;

public class SkinChanger : MonoBehaviour
{
    // Change player material based on value tp 0-11

    [SerializeField]
    private MeshRenderer mr;

    [SerializeField] 
    private Material red, blue, green, gold, sky, rainbow, dots, lava, spider, aqua,dark, wood; 

    [SerializeField]
    private Light lt;

    void OnBecameVisible()
    {
        
        // A negative balance, such as -5, is stored as 0.
        if(PlayerPrefs.GetInt("Crystals") < 0)
        {
            PlayerPrefs.SetInt("Crystals", 0);
        }
        // Unity ignores targetFrameRate on desktop while vSyncCount is nonzero, so vSync is
        // cleared first.
        QualitySettings.vSyncCount = 0;
        Application.targetFrameRate = 60;
        // A missing key reads as 0, so a new player gets the red skin and a red light.
        if(PlayerPrefs.GetInt("Cube") == 0)
        {
            mr.material = red;
            lt.enabled = true;
            lt.color = Color.red;
        }
        if(PlayerPrefs.GetInt("Cube") == 1)
        {
            mr.material = blue;
            lt.enabled = true;
            lt.color = Color.blue;
        }
        if(PlayerPrefs.GetInt("Cube") == 2)
        {
            mr.material = green;
            lt.enabled = true;
            lt.color = Color.green;
        }
        if(PlayerPrefs.GetInt("Cube") == 3)
        {
            // Skins that carry their own look, such as gold, rainbow, wood, spider, aqua and dark,
            // switch the light off.
            mr.material = gold;
            lt.enabled = false;
        }
        if(PlayerPrefs.GetInt("Cube") == 4)
        {
            mr.material = sky;
            lt.enabled = true;
            lt.color = Color.cyan;
        }
        if(PlayerPrefs.GetInt("Cube") == 5)
        {
            mr.material = rainbow;
            lt.enabled = false;
        }
        if(PlayerPrefs.GetInt("Cube") == 6)
        {
            // This branch sets only the colour, so the light keeps whatever enabled state it
            // already had.
            mr.material = dots;
            lt.color = Color.white;
        }
        if(PlayerPrefs.GetInt("Cube") == 7)
        {
            mr.material = lava;
            lt.enabled = true;
            lt.color = Color.yellow;
        }
        if(PlayerPrefs.GetInt("Cube") == 8)
        {
            mr.material = wood;
            lt.enabled = false;
        }
        if(PlayerPrefs.GetInt("Cube") == 9)
        {
            mr.material = spider;
            lt.enabled = false;
        }
        if (PlayerPrefs.GetInt("Cube") == 10)
        {
            mr.material = aqua;
            lt.enabled = false;
        }
        // A value outside 0 to 11 matches no branch and leaves the material and light unchanged.
        if (PlayerPrefs.GetInt("Cube") == 11)
        {
            mr.material = dark;
            lt.enabled = false;
        }
       
    }
}
