/*
 * Keeps the view transform at a fixed y and z offset from box and turns it by a constant
 * world-space step on each tick of a loop that never ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SkyFollow : MonoBehaviour
{
    // Skybox follow script

    [SerializeField]
    private Transform box;

    [SerializeField]
    private Transform view;

    [SerializeField]
    private float z;

    [SerializeField]
    private float y;

    [SerializeField]
    private float xAngle, yAngle, zAngle;

    private void Start()
    {
        StartCoroutine(Sky());
    }

    IEnumerator Sky()
    {
        while (true)
        {
            // WaitForSeconds resumes at most once per frame, so at 60 fps the view gets about 60
            // rotation steps a second.
            yield return new WaitForSeconds(.01f);
            view.position = new Vector3(box.position.x, box.position.y + y, box.position.z + z);
            view.Rotate(xAngle, yAngle, zAngle, Space.World);
        }
    }
}
