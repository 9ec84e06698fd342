/*
 * Keeps a Button reference and defines an Update that does nothing.
 */
using UnityEngine;
using UnityEngine.UI;
public class LeftClick : MonoBehaviour
{
    public Button bt;
    void Update()
    {
        
    }
}
