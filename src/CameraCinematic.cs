/*
 * Once GameOver is set, pushes cm forward along z by moveVelocity on every physics step, with no
 * scaling by time.
 */
using UnityEngine;

public class CameraCinematic : MonoBehaviour
{
    public Transform cm;
    public bool GameOver;
    public float moveVelocity;
    void FixedUpdate()
    {
        if (GameOver == true)
        {
            cm.position = new Vector3(cm.position.x, cm.position.y, cm.position.z + moveVelocity);
        }
    }
}
