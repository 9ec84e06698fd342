/*
 * When no camera sees it any more, moves the object 120 units ahead on z at a whole-number height
 * from -25 to -16.
 */
using System;
using UnityEngine;
public class Cubes_Left : MonoBehaviour
{
    float y;
    void OnBecameInvisible()
    {
        y = UnityEngine.Random.Range(-25, -15);
        transform.position = new Vector3(transform.position.x, y, transform.position.z + 120f);
    }

}
