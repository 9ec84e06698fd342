using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Runs a timed shield: 3 s at full strength, then a 2 s fade-out, for 5 s in all.
/// </summary>
public class ShieldCollected : MonoBehaviour
{
    public RawImage img; // Icon img
    public bool shield; // Trigger value
    public GameObject cube; // Access to player
    public MeshRenderer sphere; // Shield object mesh renderer
    public Animator animt; // Animation

    // Wait 3 s and start shield logic
    IEnumerator Wait()
    {
        shield = true;
        // GameOver reads this flag, so the shield is active from the start until the very end of
        // the fade.
        cube.GetComponent<GameOver>().shield = true;
        img.enabled = true;
        yield return new WaitForSeconds(3);
        // The "ending" bool drives the fade-out animation and is reset below so the next pickup
        // starts clean.
        animt.SetBool("ending",true); // Start animation for disappearing sphere etc.
        yield return new WaitForSeconds(2);
        img.enabled = false;
        animt.SetBool("ending",false);
        cube.GetComponent<GameOver>().shield = false;
        sphere.enabled = false;
        shield = false;
    }

    public void Collected()
    {
        // A new pickup stops the running timer and starts the full 5 s again.
        StopAllCoroutines();
        animt.SetBool("ending",false);
        StartCoroutine(Wait());
    }
}
