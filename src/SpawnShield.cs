/*
 * Once a second, when box passes distance, spawns a shield pickup distanceFromBox ahead at a
 * random whole-number x and scales it. It hands the pickup's Shield component the pickup itself,
 * the player sphere and the cube, then moves distance 300 to 599 units further on.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SpawnShield : MonoBehaviour
{
    // Spawn powerup
    
    [SerializeField]
    private Transform box;

    [SerializeField]
    private float distanceFromBox;

    [SerializeField]
    private float distance;

    [SerializeField]
    private int x;

    [SerializeField]
    private float y;

    [SerializeField]
    private float z;

    [SerializeField]
    private float scaleX, scaleY, scaleZ;

    [SerializeField]
    private GameObject ShieldPrefab;

    [SerializeField]
    private RuntimeAnimatorController anim;

    [SerializeField]
    private GameObject sphere;

    [SerializeField]
    private GameObject cube;

    private void Start()
    {
        StartCoroutine(Spawn());
    }

    IEnumerator Spawn()
    {
        while (true)
        {
            yield return new WaitForSeconds(1f);
            if (box.position.z > distance)
            {
                // Integer Random.Range excludes 3, so x runs from -3 to 2 and leans toward
                // negative x.
                x = Random.Range(-3, 3);
                z = box.position.z + distanceFromBox;
                var ShieldObject = Instantiate(ShieldPrefab, new Vector3(x,y,z), Quaternion.identity);
                ShieldObject.transform.localScale = new Vector3(scaleX, scaleY, scaleZ);
                ShieldObject.GetComponent<Shield>().shield = ShieldObject;
                ShieldObject.GetComponent<Shield>().sphere = sphere;
                ShieldObject.GetComponent<Shield>().cube = cube;
                // A threshold of 500 becomes somewhere from 800 to 1099.
                distance += Random.Range(300, 600);
            }
        }
    }
}
