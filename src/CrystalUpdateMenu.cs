/*
 * Shows the stored crystal count once at Start, so later changes do not refresh it.
 */
using UnityEngine;
using UnityEngine.UI;
public class CrystalUpdateMenu : MonoBehaviour
{
    [SerializeField]Text tx;
    void Start()
    {
        tx.text = PlayerPrefs.GetInt("Crystals").ToString();
    }
}
