/*
 * Spawns collectible crystals ahead of the player box as it travels along z, checking once per
 * second. Each spawn copies the crystal1 prefab into a random lane and tints its four child meshes
 * by the saved score. It then attaches a trigger collider plus GroundRemover and Crystal
 * components, wiring them to the shared animator, text and collect sound. After each spawn the
 * distance threshold rises by SpawnSpeed, so crystals are spaced along the track instead of
 * appearing every second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class CrystalSpawn : MonoBehaviour
{
    [SerializeField] private Transform prefab;

    [SerializeField] float xOffset;
    [SerializeField] float zOffset;
    [SerializeField] float height;

    int x;
    [SerializeField] float z;

    [SerializeField] float scaleX;
    [SerializeField] float scaleY;
    [SerializeField] float scaleZ;

    [SerializeField] GameObject crystal1;
    GameObject crystal;

    [SerializeField] Transform box;

    [SerializeField] int distance;
    [SerializeField] int SpawnSpeed;

    [SerializeField] Material yellow1;
    [SerializeField] Material yellow2;
    [SerializeField] Material green1;
    [SerializeField] Material green2;
    [SerializeField] Material blue1;
    [SerializeField] Material blue2;

    [SerializeField] Text tx;

    [SerializeField] Animator animt;

    [SerializeField] bool loop = true;
    [SerializeField] AudioSource audio_collected;

    void Start()
    {
        StartCoroutine(Spawn());
    }
    IEnumerator Spawn() 
    {
        // loop is read only before each wait, so clearing it during the one-second wait still lets
        // one more spawn check run.
        while (loop) 
        {
            yield return new WaitForSeconds(1);
            // The cast truncates z: with distance 50 and SpawnSpeed 30, a box at z 51.7 reads as
            // 51, spawns a crystal and moves the next threshold to 80.
            if ((int)box.transform.position.z > distance)
            {
                // The integer overload excludes the upper bound, so lanes run from -3 to 2.
                x = Random.Range(-3, 3);
                z = box.transform.position.z + zOffset;

                crystal = Instantiate(crystal1, new Vector3(x, height, z), Quaternion.identity);
                crystal.transform.localScale = new Vector3(scaleX, scaleY, scaleZ);
                crystal.AddComponent<MeshRenderer>();
                // Children 0 to 3 are indexed, so the prefab needs at least four children, each
                // with a MeshRenderer. The three checks run in order and a later match overwrites
                // an earlier tint, so a score above 2000 ends blue even when the green condition
                // also held.
                if (PlayerPrefs.GetInt("Score") < 1000)
                {
                    crystal.transform.GetChild(0).GetComponent<MeshRenderer>().material = yellow1;
                    crystal.transform.GetChild(1).GetComponent<MeshRenderer>().material = yellow2;
                    crystal.transform.GetChild(2).GetComponent<MeshRenderer>().material = yellow1;
                    crystal.transform.GetChild(3).GetComponent<MeshRenderer>().material = yellow2;
                }
                if (PlayerPrefs.GetInt("Score") > 1000 && PlayerPrefs.GetFloat("Distance") < 2000)
                {
                    crystal.transform.GetChild(0).GetComponent<MeshRenderer>().material = green1;
                    crystal.transform.GetChild(1).GetComponent<MeshRenderer>().material = green2;
                    crystal.transform.GetChild(2).GetComponent<MeshRenderer>().material = green1;
                    crystal.transform.GetChild(3).GetComponent<MeshRenderer>().material = green2;
                }
                if (PlayerPrefs.GetInt("Score") > 2000)
                {
                    crystal.transform.GetChild(0).GetComponent<MeshRenderer>().material = blue1;
                    crystal.transform.GetChild(1).GetComponent<MeshRenderer>().material = blue2;
                    crystal.transform.GetChild(2).GetComponent<MeshRenderer>().material = blue1;
                    crystal.transform.GetChild(3).GetComponent<MeshRenderer>().material = blue2;
                }
                // A 2x2x2 trigger lets the box pass through the crystal while still raising
                // trigger events.
                crystal.AddComponent<BoxCollider>();
                crystal.GetComponent<BoxCollider>().isTrigger = true;
                crystal.GetComponent<BoxCollider>().size = new Vector3(2,2,2);
                crystal.AddComponent<GroundRemover>();
                crystal.GetComponent<GroundRemover>().ground = crystal;
                crystal.AddComponent<Crystal>();
                // Hands the spawned copy its own GameObject and the scene's animator, text and
                // sound.
                crystal.GetComponent<Crystal>().crystal = crystal;
                crystal.GetComponent<Crystal>().collected_animt = animt;
                crystal.GetComponent<Crystal>().collected_text = tx;
                crystal.GetComponent<Crystal>().audio_collected = audio_collected;
                distance += SpawnSpeed;
            }
        }
     }

}
