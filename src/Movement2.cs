/*
 * Drives a tutorial player cube. A coroutine that ticks about every 16 ms pushes the rigidbody
 * forward and takes space-bar jumps, while Update reads touch swipes. An upward swipe super-jumps
 * and spins the box until it lands; a horizontal swipe slides it two units sideways over roughly
 * 0.3 seconds. The UP and RIGHT flags, raised by animatedTx2 and animTxt3 when their text
 * finishes, gate the first such swipe; that swipe swaps the prompt objects and sets the matching
 * _done flag, after which the swipe keeps working. inAir, set by collisions and jumps, is the
 * shared grounded state.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Movement2 : MonoBehaviour
{
    [SerializeField] private float jumpforce;
    [SerializeField] private float TurnForce;
    [SerializeField] private Rigidbody rb;
    [SerializeField] private Transform box;
    [SerializeField] private MeshRenderer mr;
    /// <summary>
    /// While true, the tick coroutine skips both the forward push and the jump check.
    /// </summary>
    [SerializeField] public bool paused;
    Vector3 fp;
    Vector3 lp;
    /// <summary>
    /// Its jump bool is cleared on landing and set when the cube leaves a Ramp.
    /// </summary>
    [SerializeField] private Animator camera_animt;
    [SerializeField] private float dragDistance;
    Touch touch;
    float posX;
    [SerializeField] private float Smoothing;
    float percentageComplete;
    /// <summary>
    /// Starts true, so no jump fires until a Ground or Ramp collision lands the cube.
    /// </summary>
    [SerializeField] public bool inAir = true;
    [SerializeField] public bool move = true;
    float timeSinceStarted;
    float _timeStartedLerping;
    float percentageComplete2;
    float timeSinceStarted2;
    float _timeStartedLerping2;
    /// <summary>
    /// Set while Right or Left runs; horizontal swipes are ignored until it clears.
    /// </summary>
    bool isTurning;
    Vector3 targetScale;
    bool isSliding;
    public bool UP;
    public bool RIGHT;
    public bool UP_done;
    public bool RIGHT_done;
    [SerializeField] GameObject tx1;
    [SerializeField] GameObject tx2;
    [SerializeField] GameObject tx3;


    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(Update1());
        PlayerPrefs.SetInt("Ground", 195);
        // Uses integer math: a 1920-pixel-tall screen gives 192, so a swipe must travel more than
        // 192 pixels on some axis. This overwrites any serialized value.
        dragDistance = Screen.height * 10 / 100; //dragDistance is 10% height of the screen
        // vSync has to be off for targetFrameRate to take effect.
        QualitySettings.vSyncCount = 0;
        Application.targetFrameRate = 60;
    }
    private void OnCollisionEnter(Collision collision)
    {
        // Landing on Ground or Ramp allows jumping again and ends the SpinJump loop.
        if (collision.collider.tag == "Ground")
        {
            inAir = false;
            camera_animt.SetBool("jump", false);
        }
        if (collision.collider.tag == "Ramp")
        {
            inAir = false;
            camera_animt.SetBool("jump", false);
        }

    }
    private void OnCollisionExit(Collision collision)
    {
        // Only leaving a Ramp marks the cube airborne; leaving Ground does not.
        if (collision.collider.tag == "Ramp")
        {
            inAir = true;
            camera_animt.SetBool("jump", true);
        }
        
    }
    private void Jump()
    {
        // inAir is set at once, so a second press before the force lifts the cube cannot add more
        // force.
        if (inAir == false)
        {
            inAir = true;
            rb.AddForce(0, jumpforce, 0);
        }
    }
    IEnumerator Right()
    {
        isTurning = true;
        // The target is fixed at the start: from x = 0 it aims at x = 2.
        posX = box.transform.position.x + 2f;
        _timeStartedLerping = Time.time;
        while (box.transform.position.x != posX)
        {

           
            timeSinceStarted = Time.time - _timeStartedLerping; 
            percentageComplete = timeSinceStarted / 0.3f;

            // Lerps from the current x rather than the start, so the motion eases out.
            // percentageComplete reaches 1 after 0.3 seconds, where Mathf.Lerp clamps and returns
            // posX exactly, which ends the loop.
            float a = Mathf.Lerp(box.transform.position.x, posX, percentageComplete);

            box.position = new Vector3(a, box.transform.position.y, box.transform.position.z);

            yield return new WaitForEndOfFrame();
        }
        isTurning = false;
        StopCoroutine(Right());
    }

    IEnumerator Left()
    {
        isTurning = true;
        // Mirrors Right with its own timing fields, aiming two units toward negative x.
        posX = box.transform.position.x - 2f;
        _timeStartedLerping2 = Time.time;
        while (box.transform.position.x != posX)
        {
            
            
            timeSinceStarted2 = Time.time - _timeStartedLerping2;
            percentageComplete2 = timeSinceStarted2 / 0.3f;

            float a = Mathf.Lerp(box.transform.position.x, posX, percentageComplete2);

            box.position = new Vector3(a, box.transform.position.y, box.transform.position.z);

            yield return new WaitForEndOfFrame();
        }
        isTurning = false;
        StopCoroutine(Left());
    }
    private void Swipe(int index)
    {


        // With one finger down, touch 0 is read; with several, the requested index. The touch is
        // kept in a field, and fp and lp carry the start and end points across frames.
        if (Input.touchCount == 1)
        {
            touch = Input.GetTouch(0);
        }

        if (Input.touchCount > 1)
        {
            touch = Input.GetTouch(index);
        }

        if (touch.phase == TouchPhase.Began)
        {
            fp = touch.position;
            lp = touch.position;
        }

        else if (touch.phase == TouchPhase.Moved)
        {
            lp = touch.position;
        }

        else if (touch.phase == TouchPhase.Ended)
        {
            lp = touch.position;

            // Only drags longer than dragDistance on some axis count, and the larger axis decides
            // between horizontal and vertical. For example, a drag from (100,500) to (400,550) has
            // dx 300 against dy 50, so with dragDistance 192 it is a rightward swipe.
            if (Mathf.Abs(lp.x - fp.x) > dragDistance || Mathf.Abs(lp.y - fp.y) > dragDistance)
            {
                if (Mathf.Abs(lp.x - fp.x) > Mathf.Abs(lp.y - fp.y))
                {
                    if (lp.x > fp.x)
                    {
                        if (!isTurning)
                        {
                            // The first accepted horizontal swipe completes the RIGHT tutorial
                            // step by swapping the prompt objects and setting RIGHT_done, which
                            // enables later swipes.
                            if (RIGHT)
                            {
                                tx2.SetActive(false);
                                tx3.SetActive(true);
                                StartCoroutine(Right());
                                RIGHT_done = true;
                                RIGHT = false;
                            }
                            if (RIGHT_done)
                            {
                                StartCoroutine(Right());
                            }
                        }
                        
                    }

                    else
                    {
                        if (!isTurning)
                        {
                            if (RIGHT)
                            {
                                tx2.SetActive(false);
                                tx3.SetActive(true);
                                StartCoroutine(Right());
                                RIGHT_done = true;
                                RIGHT = false;
                            }
                            if (RIGHT_done)
                            {
                                StartCoroutine(Left());
                            }
                        }
                        
                    }
                }

                else 
                {
                    // Only upward swipes act; downward ones are ignored.
                    if (lp.y > fp.y)
                    {
                        // The first upward swipe after UP is raised finishes that step. From then
                        // on, UP_done lets every upward swipe try SuperJump, which fires only when
                        // the cube is grounded.
                        if (UP)
                        {
                            SuperJump();
                            tx1.SetActive(false);
                            tx2.SetActive(true);
                            UP = false;
                            UP_done = true;
                        }

                        if (UP_done)
                        {
                            SuperJump();
                        }

                        
                    }
                }
            }
        }

    }
    void Update()
    {
        // Only the first touch index is passed on.
        if (Input.touchCount > 0)
        {
            Swipe(0);
        }
    }
    IEnumerator Slide()
    {
        isSliding = true;
        targetScale = new Vector3(1, 0.2f, 1);

        while (box.localScale != targetScale)
        {
            box.localScale = Vector3.MoveTowards(box.localScale, targetScale, 0.05f);
            yield return new WaitForEndOfFrame();
        }
        yield return new WaitForSeconds(0.6f);
        targetScale = Vector3.one;

        while (box.localScale != targetScale)
        {
            box.localScale = Vector3.MoveTowards(box.localScale, targetScale, 0.05f);
            yield return new WaitForEndOfFrame();
        }

        isSliding = false;
        StopCoroutine(Slide());
    }
    IEnumerator Update1()
    {
        while (true)
        {
            // Ticks about every 16 ms whatever the frame rate; move and paused must both allow the
            // step.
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

    void SuperJump()
    {
        // Needs the cube grounded; it adds 50 more units of upward force than Jump and starts the
        // spin.
        if (inAir == false)
        {
            inAir = true;
            rb.AddForce(0f, jumpforce + 50f, 0);
            StartCoroutine(SpinJump());
        }
        
    }

    IEnumerator SpinJump()
    {
        // Spins the box each frame until a Ground or Ramp collision clears inAir.
        while(inAir == true)
        {
            box.Rotate(new Vector3(10, 5, 5), Space.Self);
            yield return new WaitForEndOfFrame();
        }
    }
    private void Move()
    {
        // The forward push stops once the saved Score reaches 500, and the force is scaled by the
        // current frame's deltaTime.
        if (PlayerPrefs.GetInt("Score") < 500)
        {
           
            rb.AddForce(0, 0, 800f * Time.deltaTime, ForceMode.Force);
        }
        
    }
}
