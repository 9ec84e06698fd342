/*
 * When a collider tagged Cube enters this trigger, destroys the shield object it references.
 */
using UnityEngine;

public class EnableShield : MonoBehaviour
{
    public GameObject shield;
    public MeshRenderer sphere;
    private void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Cube")
        {
            Destroy(shield);
        }
    }
}
