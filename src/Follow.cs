/*
 * Moves the camera transform each frame toward a point offset above and along z from the box,
 * until stop is set.
 */
using UnityEngine;

public class Follow : MonoBehaviour
{
    [SerializeField] private Transform box;
    [SerializeField] private Transform cm;
    [SerializeField] private float xoffset;
    [SerializeField] private float zoffset;
    [SerializeField] private float yoffset;
    private Vector3 targetPos;
    [SerializeField] public bool stop;
    void Update()
    {
        if (stop == false)
        {
            targetPos = new Vector3(box.position.x , box.position.y + yoffset, box.position.z + zoffset);
            // Lerp clamps its factor to 1, so once Time.time reaches 0.5 the camera lands exactly
            // on the target every frame.
            cm.transform.position = Vector3.Lerp(cm.transform.position, targetPos, 2 * Time.time);
        }
    }
}
