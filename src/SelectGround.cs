/*
 * Buys or selects one ground material. An unowned ground costs crystals kept in PlayerPrefs, and
 * an owned one is selected by saving its index under GroundMat and firing an animation trigger.
 */
using UnityEngine;

public class SelectGround : MonoBehaviour
{
    // Ground purchase logic
    
    [SerializeField]
    private Animator animt;

    [SerializeField]
    private Animator animt2;

    [SerializeField]
    private int cost;

    [SerializeField]
    private string name;

    [SerializeField]
    private int index;

    [SerializeField]
    private string trigger;

    public void Selected()
    {
            // GetInt returns 0 for a missing key, so a ground that was never bought counts as
            // unowned.
            if (PlayerPrefs.GetInt(name) == 0)
            {
                if (PlayerPrefs.GetInt("Crystals") >= cost)
                {
                    // Having exactly enough still buys; for example, 120 crystals and a cost of
                    // 100 leave 20.
                    PlayerPrefs.SetInt("Crystals", PlayerPrefs.GetInt("Crystals") - cost);
                    PlayerPrefs.SetInt(name, 1);
                    PlayerPrefs.SetInt("GroundMat", index);
                    animt.SetTrigger(trigger);
                }
                else
                {
                    animt2.SetTrigger("Shake");
                }
            }

            // This also runs right after a fresh purchase, because the key is now 1, so the
            // GroundMat write and the trigger repeat.
            if(PlayerPrefs.GetInt(name) == 1)
            {
            PlayerPrefs.SetInt("GroundMat",index);
            animt.SetTrigger(trigger);
            }
    }
}
