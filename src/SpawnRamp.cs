/*
 * Once a second, when pos has moved past distance, places either a tilted ramp tile or a tunnel
 * with a jump pad 25 units before it, distanceFromBox ahead of pos. Each spawned piece gets a
 * GroundRemover that points at itself. The jump pad is wired to the player's rigidbody, camera
 * animator and Movement, and the next threshold moves 400 to 600 units further on.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SpawnRamp : MonoBehaviour
{
    // Spawn jump pad with ramp or tunnel in random order

    [SerializeField]
    private Mesh objectToCreate;

    [SerializeField]
    private GameObject tunnel;

    [SerializeField]
    private GameObject jumppad;

    [SerializeField]
    private GameObject RampTile;

    [SerializeField]
    private Transform pos;

    [SerializeField]
    private Material mat;

    [SerializeField]
    private Material tunnel_mat;

    [SerializeField]
    private PhysicMaterial phys;

    [SerializeField]
    private Rigidbody rb;

    [SerializeField]
    private Animator cm_animt;

    [SerializeField]
    private Movement mv;

    /// <summary>
    /// This is the first spawn threshold; a value saved in the inspector takes precedence over 600.
    /// </summary>
    [SerializeField]
    private float distance = 600;

    [SerializeField]
    private float distanceFromBox;

    [SerializeField]
    private float height;

    [SerializeField]
    private float tunnel_height;

    /// <summary>
    /// Serialized, but overwritten with a new random choice before each use.
    /// </summary>
    [SerializeField]
    private int choose;

    private void Start()
    {
        StartCoroutine(Spawn());   
    }

    IEnumerator Spawn()
    {
        while (true)
        {
            yield return new WaitForSeconds(1f);
            // At most one piece spawns per second, even if pos has passed more than one threshold.
            if (pos.position.z > distance)
            {
               
                // Float Random.Range includes both ends, so a 500 gap moves a threshold of 600 to
                // 1100.
                distance += Random.Range(400f, 600f);
                // Integer Random.Range excludes 2, so choose is 0 or 1 with equal odds: 1 places a
                // ramp and 0 places a tunnel.
                choose = Random.Range(0,2);
                if (choose == 1)
                {
                    var RampPlane = Instantiate(RampTile,
                        new Vector3(0, height, pos.position.z + distanceFromBox),
                        Quaternion.Euler(-20, 0, 0));
                    RampPlane.transform.localScale = new Vector3(7,1,15);
                    RampPlane.AddComponent<GroundRemover>();
                    RampPlane.GetComponent<GroundRemover>().ground = RampPlane;
                    RampPlane.tag = "Ramp";
                    RampPlane.isStatic = true;
                }

                if (choose == 0)
                {
                    // The tunnel uses tunnel_height, while the pad is placed 25 units nearer than
                    // the tunnel and 0.4 units up.
                    var Tunnel = Instantiate(tunnel,
                        new Vector3(0, tunnel_height, pos.position.z + distanceFromBox),
                        Quaternion.identity);
                    var JumpPad = Instantiate(jumppad,
                        new Vector3(0, 0.4f, pos.position.z + distanceFromBox- 25),
                        Quaternion.Euler(-90, 0, 180));
                    // The pad's JumpPadScript needs the player rigidbody, camera animator and
                    // Movement, which this spawner holds.
                    JumpPad.AddComponent<JumpPadScript>();
                    JumpPad.GetComponent<JumpPadScript>().rb = rb;
                    JumpPad.GetComponent<JumpPadScript>().camera_animt = cm_animt;
                    JumpPad.GetComponent<JumpPadScript>().mv = mv;
                    JumpPad.AddComponent<GroundRemover>();
                    JumpPad.GetComponent<GroundRemover>().ground = JumpPad;
                    JumpPad.transform.localScale = new Vector3(140, 100, 16);
                    Tunnel.transform.localScale = new Vector3(450, 550, 1800);
                    Tunnel.AddComponent<GroundRemover>();
                    Tunnel.GetComponent<GroundRemover>().ground = Tunnel;
                    Tunnel.tag = "Ground";
                    Tunnel.isStatic = true;
                    JumpPad.isStatic = true;
                }

            }
        }
    }
}
