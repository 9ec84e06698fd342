/*
 * Destroys the assigned ground object once this object's renderer is out of view of every camera.
 */
using UnityEngine;

public class GroundRemover : MonoBehaviour
{
    public GameObject ground;
    private void OnBecameInvisible()
    {
        Destroy(ground);
    }
}
