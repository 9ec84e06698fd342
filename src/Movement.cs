using System.Collections;
using UnityEngine;

/// <summary>
/// Game player. It is pushed forward by physics, changes lane on a sideways swipe and spin-jumps on
/// an upward one: Movement2 without the tutorial's gates.
/// </summary>
public class Movement : MonoBehaviour
{
    [SerializeField] private float jumpforce;
    [SerializeField] private Rigidbody rb;
    [SerializeField] private Transform box;
    [SerializeField] public bool paused;
    Vector2 fp;
    Vector2 lp;
    [SerializeField] private Animator camera_animt;
    [SerializeField] private float dragDistance;
    Touch touch;
    [SerializeField] public bool inAir = true;
    [SerializeField] public bool move = true;
    bool isTurning;

    void Start()
    {
        StartCoroutine(Update1());
        PlayerPrefs.SetInt("Ground", 195);
        dragDistance = Screen.height * 10 / 100; //dragDistance is 10% height of the screen
        QualitySettings.vSyncCount = 0;
        Application.targetFrameRate = 60;
    }

    /// <summary>
    /// Landing on Ground or Ramp re-enables jumping and ends the camera's jump state.
    /// </summary>
    private void OnCollisionEnter(Collision collision)
    {
        if (collision.collider.tag == "Ground" || collision.collider.tag == "Ramp")
        {
            inAir = false;
            camera_animt.SetBool("jump", false);
        }
    }

    private void OnCollisionExit(Collision collision)
    {
        if (collision.collider.tag == "Ramp")
        {
            inAir = true;
            camera_animt.SetBool("jump", true);
        }
    }

    private void Jump()
    {
        if (inAir == false)
        {
            inAir = true;
            rb.AddForce(0, jumpforce, 0);
        }
    }

    /// <summary>
    /// Moves the box 2 units to the given side (1 right, -1 left) over 0.3 s. isTurning blocks
    /// another lane change until it finishes.
    /// </summary>
    IEnumerator Turn(float side)
    {
        isTurning = true;
        float posX = box.position.x + 2f * side;
        float timeStartedLerping = Time.time;
        while (box.position.x != posX)
        {
            float a = Mathf.Lerp(box.position.x, posX, (Time.time - timeStartedLerping) / 0.3f);
            box.position = new Vector3(a, box.position.y, box.position.z);
            yield return new WaitForEndOfFrame();
        }
        isTurning = false;
    }

    /// <summary>
    /// Judges the first touch when it ends: the larger axis of a swipe longer than dragDistance
    /// decides between a lane change and a jump; shorter touches and downward swipes do nothing.
    /// </summary>
    void Update()
    {
        if (Input.touchCount > 0)
        {
            touch = Input.GetTouch(0);
            if (touch.phase == TouchPhase.Began)
            {
                fp = touch.position;
            }
            else if (touch.phase == TouchPhase.Ended)
            {
                lp = touch.position;
                if (Mathf.Abs(lp.x - fp.x) > dragDistance || Mathf.Abs(lp.y - fp.y) > dragDistance)
                {
                    if (Mathf.Abs(lp.x - fp.x) > Mathf.Abs(lp.y - fp.y))
                    {
                        if (!isTurning)
                        {
                            StartCoroutine(Turn(lp.x > fp.x ? 1 : -1));
                        }
                    }
                    else if (lp.y > fp.y)
                    {
                        SuperJump();
                    }
                }
            }
        }
    }

    IEnumerator Update1()
    {
        while (true)
        {
            yield return new WaitForSeconds(0.016f);
            if (move)
            {
                if (!paused)
                {
                    Move();
                    if (Input.GetKeyDown("space"))
                    {
                        Jump();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Jumps only from the ground, with jumpforce plus 50, spinning until it lands.
    /// </summary>
    void SuperJump()
    {
        if (inAir == false)
        {
            inAir = true;
            rb.AddForce(0f, jumpforce + 50f, 0);
            StartCoroutine(SpinJump());
        }
    }

    IEnumerator SpinJump()
    {
        while (inAir == true)
        {
            box.Rotate(new Vector3(10, 5, 5), Space.Self);
            yield return new WaitForEndOfFrame();
        }
    }

    private void Move()
    {
        rb.AddForce(0, 0, 800f * Time.deltaTime, ForceMode.Force);
    }
}
