/*
 * Fades the text from red to black and back, completing a full cycle every two seconds.
 */
using UnityEngine;
using UnityEngine.UI;
public class ColorChange : MonoBehaviour
{
    public Text tx;
    private void Update()
    {
        tx.color = Color.Lerp(Color.red, Color.black, Mathf.PingPong(Time.time * 1, 1));
    }
}
