/*
 * Drives an obstacle that reacts when it lands on ground-tagged colliders. On its first ground
 * contact it picks a random direction. Once the stored score passes 999, it also starts a
 * coroutine that slides the obstacle to one side edge and then to the other. At levels above 3
 * with scores below 4000, ground contacts also give a small upward push. The obstacle is destroyed
 * when it leaves view.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Fallen : MonoBehaviour
{
    public Rigidbody rb;
    public bool random;
    public Transform box;
    public GameObject obstacle;
    bool right;
    int x;
    bool fall;
    private void OnCollisionEnter(Collision collision)
    {
        if(collision.collider.tag == "Ground")
        {
            // This push runs on every ground contact, not only the first, because it sits outside
            // the fall check.
            if (PlayerPrefs.GetInt("Level") > 3 && PlayerPrefs.GetInt("Score") < 4000)
            {
                rb.AddForce(0, 16, 0);
            }
            // fall makes the direction pick and the sweep happen once per obstacle, even if it
            // lands again.
            if (fall == false)
            {
                fall = true;
                // Range(0, 2) returns 0 or 1, so each direction has an even chance.
                x = Random.Range(0, 2);
                if (x == 1)
                    right = false;
                if (x == 0)
                    right = true;
                if (PlayerPrefs.GetInt("Score") > 999)
                    StartCoroutine(Move());
               
            }
        }
    }
    /// <summary>
    /// Steps 0.02 units every 0.02 seconds, about one unit a second. From x 0 heading right it
    /// takes about 145 steps, roughly 2.9 seconds, to pass 2.9; it then sweeps back past -2.9 and
    /// the coroutine ends.
    /// </summary>
    IEnumerator Move() 
    {
        if (right == true)
        {
            while (obstacle.transform.position.x < 2.9f)
            {
                obstacle.transform.position = obstacle.transform.position + new Vector3(0.02f, 0, 0);
                yield return new WaitForSeconds(0.02f);
            }
            while (obstacle.transform.position.x > -2.9f)
            {
                obstacle.transform.position = obstacle.transform.position - new Vector3(0.02f, 0, 0);
                yield return new WaitForSeconds(0.02f);
            }
        }
        else 
        {
            while (obstacle.transform.position.x > -2.9f)
            {
                obstacle.transform.position = obstacle.transform.position - new Vector3(0.02f, 0, 0);
                yield return new WaitForSeconds(0.02f);
            }

            while (obstacle.transform.position.x < 2.9f)
            {
                obstacle.transform.position = obstacle.transform.position + new Vector3(0.02f, 0, 0);
                yield return new WaitForSeconds(0.02f);
            }
        }
    }
    private void OnBecameInvisible()
    {
        Destroy(obstacle);
    }

}
