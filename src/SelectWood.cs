/*
 * Buys or equips the wood skin. While Wood is 0 it charges cost crystals, or, when there are too
 * few, plays a shake animation and shows the text. Once the skin is owned it writes 8 to Cube,
 * which SkinChanger maps to the wood material.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectWood : MonoBehaviour
{
    [HideInInspector]
    public Animator animt;
    [HideInInspector]
    public Animator animt2;
    [HideInInspector]
    public Text tx;
    [HideInInspector]
    public int cost;

    public void Selected()
    {
            // A missing Wood key reads as 0, so a new player starts with the skin locked.
            if (PlayerPrefs.GetInt("Wood") == 0)
            {
                if (PlayerPrefs.GetInt("Crystals") >= cost)
                {
                    animt.SetBool("Bought", true);
                    PlayerPrefs.SetInt("Crystals", PlayerPrefs.GetInt("Crystals") - cost);
                    PlayerPrefs.SetInt("Wood", 1);
                    PlayerPrefs.SetInt("Cube", 8);
                }
                else
                {
                    animt2.SetBool("Play", true);
                    tx.enabled = true;
                }
            }
            // This also runs right after a purchase, so the Cube write and the Bought flag are
            // repeated.
            if (PlayerPrefs.GetInt("Wood") == 1)
            {
            PlayerPrefs.SetInt("Cube", 8);
            animt.SetBool("Bought", true);
            }
    }
}
