/*
 * Each frame, hides the lock text and image when Wood is 1 and shows them for any other value.
 */
using UnityEngine;
using UnityEngine.UI;

public class WoodLock : MonoBehaviour
{
  public Text tx;
  public RawImage rimg;

  private void Update()
  {
    if(PlayerPrefs.GetInt("Wood") == 1)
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
