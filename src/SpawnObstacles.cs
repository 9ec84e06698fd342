/*
 * Every 0.1 s, sets a Level from the saved Score, and once the box's z passes distance it builds a
 * cube obstacle that falls ahead of the box. Each obstacle gets a material for its level, an x
 * position, a downward push, drag, and a Fallen component wired to its own rigidbody, transform
 * and object. distance grows by SpawnSpeed for each spawn, so obstacles end up about SpawnSpeed
 * apart along z.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SpawnObstacles : MonoBehaviour
{
    // Spawn obstacles and change their material based on current level

    [SerializeField]
    private Transform box;

    [SerializeField]
    private Mesh CubeMesh;

    [SerializeField]
    private Material mat1,mat2,mat3,mat4,mat5;

    /// <summary>
    /// Unity does not serialize readonly fields, so loop stays true and the coroutine runs for as
    /// long as the object exists.
    /// </summary>
    [SerializeField]
    private readonly bool loop = true;

    [SerializeField]
    private int distance;

    [SerializeField]
    private float x;

    [SerializeField]
    public int SpawnSpeed;

    private int rand;

    private void Start()
    {
        StartCoroutine(Spawn());
    }

    IEnumerator Spawn()
    {
        while (loop)
        {
            yield return new WaitForSeconds(0.1f);
            /////////// Change level based on score ////////
            if (PlayerPrefs.GetInt("Score") < 500)
            {
                PlayerPrefs.SetInt("Level",1);
            }

            if (PlayerPrefs.GetInt("Score") > 1000 && PlayerPrefs.GetInt("Score") < 2000)
            {
                PlayerPrefs.SetInt("Level",2);
            }
            if (PlayerPrefs.GetInt("Score") > 2000 && PlayerPrefs.GetInt("Score") < 3000)
            {
                PlayerPrefs.SetInt("Level",3);
            }
            if (PlayerPrefs.GetInt("Score") > 3000 && PlayerPrefs.GetInt("Score") < 4000)
            {
                PlayerPrefs.SetInt("Level",4);
            }
            if (PlayerPrefs.GetInt("Score") > 4000)
            {
                PlayerPrefs.SetInt("Level",5);
            }
            // The cast truncates z; with distance 50, a z of 50.9 compares as 50 and spawns
            // nothing until z reaches 51.
            if ((int)box.position.z > distance)       // Obstacle spawn
            {
                // Only one obstacle spawns per tick, so if the box passes several thresholds at
                // once, the rest spawn on the following ticks.
                distance += SpawnSpeed;
                // The obstacle is built from components rather than a prefab, and every obstacle
                // uses CubeMesh through sharedMesh.
                GameObject obstacle = new GameObject("ObstacleBox");
                obstacle.AddComponent<MeshRenderer>();
                MeshFilter mf = obstacle.AddComponent<MeshFilter>();
                obstacle.AddComponent<BoxCollider>();
                obstacle.GetComponent<MeshRenderer>().receiveShadows = false;
                obstacle.GetComponent<MeshRenderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
                obstacle.AddComponent<Rigidbody>();

                // If Level is outside 1 to 5, for example a fresh key read as 0 while Score is
                // between 500 and 1000, no branch assigns a material.
                if (PlayerPrefs.GetInt("Level") == 1)
                {
                    obstacle.GetComponent<MeshRenderer>().material = mat1;
                }

                if (PlayerPrefs.GetInt("Level") == 2)
                {
                    obstacle.GetComponent<MeshRenderer>().material = mat2;
                }
                if (PlayerPrefs.GetInt("Level") == 3)
                {
                    obstacle.GetComponent<MeshRenderer>().material = mat3;
                }
                if (PlayerPrefs.GetInt("Level") == 4)
                {
                    obstacle.GetComponent<MeshRenderer>().material = mat4;
                }
                if (PlayerPrefs.GetInt("Level") == 5)
                {
                    obstacle.GetComponent<MeshRenderer>().material = mat5;
                }
                // Reading .material gives this renderer its own material instance, and instancing
                // is enabled on that instance.
                obstacle.GetComponent<MeshRenderer>().material.enableInstancing = true;

                mf.sharedMesh = CubeMesh;
                if (PlayerPrefs.GetInt("Level") == 5)
                {
                    // At level 5 the obstacle drops within 1 unit either side of the box's current
                    // x instead of on a fixed lane.
                    x = box.position.x + Random.Range(-1f,1f);
                }
                else
                {
                    // Integer Random.Range excludes the maximum, so rand is 1, 2 or 3, which picks
                    // x of -2, 0 or 2.
                    rand = Random.Range(1, 4);
                    if (rand == 1)
                    {
                        x = -2f;
                    }
                    if (rand == 2)
                    {
                        x = 0f;
                    }
                    if (rand == 3)
                    {
                        x = 2f;
                    }
                }
                obstacle.tag = "Obstacle";
                // The obstacle starts 40 units up and 90 beyond the advanced distance; distance
                // 100 puts it at z 190.
                obstacle.GetComponent<Transform>().position = new Vector3(x, 40, distance+90);
                // The force is applied once at spawn, not every frame, which speeds the start of
                // the fall; drag 1 then slows it.
                obstacle.GetComponent<Rigidbody>().AddForce(0,-2200,0);
                obstacle.GetComponent<Rigidbody>().drag = 1;
                obstacle.AddComponent<Fallen>();
                obstacle.GetComponent<Fallen>().rb = obstacle.GetComponent<Rigidbody>();
                obstacle.GetComponent<Fallen>().box = obstacle.GetComponent<Transform>();
                obstacle.GetComponent<Fallen>().obstacle = obstacle;
            }
        }
    }
}
