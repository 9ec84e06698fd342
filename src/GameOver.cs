/*
 * Decides what happens when the player box crashes into an obstacle or falls below y 0. A stomp
 * from above bounces the box, and an active shield absorbs one hit. Any other hit goes to Revive,
 * which opens the revive menu once per run for players with at least 100 crystals and otherwise
 * ends the game through Over. Over freezes movement, scoring, camera follow and effects, shows the
 * game over menu, reports the score to the Google Play Games leaderboard and updates the stored
 * high score. The revivemenu and isEnd flags keep Update and collisions from running this path
 * again.
 */
using UnityEngine;
using UnityEngine.UI;


public class GameOver : MonoBehaviour
{
    [SerializeField] private Transform box;
    [SerializeField] private Rigidbody rb;
    [SerializeField] private Text tx;

    [SerializeField] private Movement mv;
    [SerializeField] private ParticleSystem ps;

    [SerializeField] private Light bulb;

    [SerializeField] private Score sc;
    [SerializeField] private Follow flw;
    [SerializeField] public bool shield;
    [SerializeField] private readonly float height;
    [SerializeField] public bool isEnd;

    [SerializeField] private Animator camera_animt;

    [SerializeField] private AudioSource audio_crash;
    [SerializeField] private AudioSource audio_background;

    [SerializeField] public bool revivemenu;

    [SerializeField] private string userId; 

    [SerializeField] private bool revived;

    [SerializeField] private MeshRenderer sphere;
    [SerializeField] private RawImage shieldimg;
    [SerializeField] GameObject ReviveMenu;
    [SerializeField] GameObject GameOverMenu;

    void Revive() 
    {
        // A stored Sound value of 0 is the only case that plays the crash sound.
        if(PlayerPrefs.GetInt("Sound") == 0)
        {
            audio_crash.Play();
        }
        audio_background.Pause();

        // Under 100 crystals there is no revive offer. With 100 or more, the first crash opens the
        // revive menu and a later one ends the game, because revived is already true.
        if (PlayerPrefs.GetInt("Crystals") < 100)
        {
            Over();
        }

        if (PlayerPrefs.GetInt("Crystals") > 99) 
        {
            if (revived == true)
            {
                Over();
            }
            if (revived == false)
            {
                revivemenu = true;
                // revivemenu blocks further Revive calls while it is set, and revived makes the
                // next crash after it end the game.
                revived = true;
                mv.move = false;
                ReviveMenu.SetActive(true);
            }
        }
    }

    public void Over()
    {
        // isEnd stays true, so Update and later collisions skip Revive from here on.
        isEnd = true;
        tx.enabled = true;
        mv.move = false;
        ps.Stop();
        bulb.enabled = false;
        sc.alive = false;
        flw.stop = true;
        GameOverMenu.SetActive(true);
        userId = GooglePlayGames.PlayGamesPlatform.Instance.GetUserDisplayName();
        // The empty callback ignores whether the report succeeded.
        GooglePlayGames.PlayGamesPlatform.Instance.ReportScore(PlayerPrefs.GetInt("Score"), GPGSIds.leaderboard_highscores, userId, (bool succes) => { });
        // The high score is kept as the float distance from Score, while the leaderboard receives
        // the integer stored Score.
        if(PlayerPrefs.GetFloat("Highscore") < sc.distance)
            PlayerPrefs.SetFloat("Highscore", sc.distance);
    }


    void OnCollisionEnter(Collision collision)
    {
        if (collision.collider.tag == "Obstacle" && shield == false)
        {
            // Landing more than 0.9 units above the obstacle's origin counts as a stomp. Only the
            // obstacle's Collider component is destroyed, so its object stays in the scene.
            if (box.position.y > 0.9 + collision.collider.gameObject.transform.position.y) 
            {
                Destroy(collision.collider);
                camera_animt.SetBool("jump", true);
                rb.AddForce(0, 400, 0);
            }
            else
            {
                PlayerPrefs.SetFloat("z", box.position.z);
                if (revivemenu == false && isEnd == false)
                {
                    Revive();
                }
            }
        }
        // The two checks test opposite shield values and the first branch never changes shield, so
        // at most one runs per contact.
        if(collision.collider.tag == "Obstacle" && shield == true)
        {
            // The shield absorbs a single hit: it removes the obstacle's collider and hides the
            // shield icon and sphere.
            Destroy(collision.collider);
            shield = false;
            shieldimg.enabled = false;
            sphere.enabled = false;
        }
    }
    private void Update()
    {
        // Falling off the track takes the same path as a frontal crash, including saving z.
        if (box.position.y < 0)
        {
            PlayerPrefs.SetFloat("z", box.position.z);
            if (revivemenu == false && isEnd == false)
            {
                Revive();
            }
        }
    }


}
