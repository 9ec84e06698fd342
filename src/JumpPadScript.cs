/*
 * Launches the box when a Cube-tagged collider enters the pad: it applies an upward force of 1150,
 * starts the camera jump animation and sets the Movement inAir flag.
 */
using UnityEngine;

public class JumpPadScript : MonoBehaviour
{
    public Rigidbody rb;
    public Animator camera_animt;
    public Movement mv;
    private void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Cube")
        {
            rb.AddForce(0, 1150, 0);
            camera_animt.SetBool("jump", true);
            mv.inAir = true;
        }
    }
}
