/*
 * Selects a free ground with no ownership or crystal check, saving its index under GroundMat and
 * firing the given trigger.
 */
using UnityEngine;

public class SelectGroundWhite : MonoBehaviour
{
    [SerializeField]
    private Animator animt;

    [SerializeField]
    private int index;

    [SerializeField]
    private string trigger;

    public void Selected()
    {
            PlayerPrefs.SetInt("GroundMat",index);
            animt.SetTrigger(trigger);
    }
}
