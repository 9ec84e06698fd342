/*
 * Snaps the particle transform to the box's position every frame, so the effect travels with the
 * box.
 */
using UnityEngine;
public class Follow_Particles : MonoBehaviour
{
    public Transform box;
    public Transform particles;
    void Update()
    {
        particles.position = box.position;
    }
}
