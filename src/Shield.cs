/*
 * Handles a shield pickup. When the object tagged Cube touches it before GameOver reports the end,
 * it shows the sphere, restarts ShieldCollected's timer and destroys the pickup stored in shield.
 */
using UnityEngine;
using UnityEngine.UI;

public class Shield : MonoBehaviour
{ 
    // Shield powerup
    public GameObject sphere;
    public GameObject shield;
    public GameObject cube;

    void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Cube" && !cube.GetComponent<GameOver>().isEnd)
        {
            sphere.GetComponent<MeshRenderer>().enabled = true;
            sphere.GetComponent<ShieldCollected>().Collected();
            Destroy(shield);
        }
    }
}
