/*
 * Each frame, hides the lock text and image when Sky is 1 and shows them for any other value.
 */
using UnityEngine;
using UnityEngine.UI;

public class SkyLock : MonoBehaviour
{
  public Text tx;
  public RawImage rimg;

  private void Update()
  {
    if(PlayerPrefs.GetInt("Sky") == 1)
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
