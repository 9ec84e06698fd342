/*
 * Copies the stored crystal count into the text every frame, so changes during play show at once.
 */
using UnityEngine;
using UnityEngine.UI;
public class CrystalUpdate : MonoBehaviour
{
    public Text tx;
    void Update()
    {
        tx.text = PlayerPrefs.GetInt("Crystals").ToString();
    }
}
