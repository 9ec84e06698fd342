/*
 * OnClick and OnRelease set and clear isTouched; while it is set, Update writes a debug log line
 * every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class buttonscript : MonoBehaviour
{
    public Button btn;

    public bool isTouched;

    public void OnClick()
    {
        isTouched = true;
    }

    public void OnRelease()
    {
        isTouched = false;
    }
    private void Update()
    {
        if(isTouched == true)
        {
            Debug.Log("Hello");
        }
    }
}
