/*
 * Types three messages into a UI Text letter by letter, with a one-second pause after the first.
 * It then sets Movement2's RIGHT flag, so the next horizontal swipe completes that tutorial step.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class animTxt3 : MonoBehaviour
{
    [SerializeField] private float letterPause;
    [SerializeField] private string message;
    [SerializeField] private string message2;
    [SerializeField] private string message3;
    [SerializeField] Text textComp;
    [SerializeField] GameObject tx1;
    [SerializeField] GameObject tx2;
    [SerializeField] Movement2 mv2;
    // Start is called before the first frame update
    void Start()
    {
        textComp.text = "";
        StartCoroutine(TypeText());
        message += "\n";
        message2 += "\n";
        message3 += "\n";
    }

    IEnumerator TypeText()
    {
        // The coroutine reaches its first yield inside this loop before Start appends the
        // newlines. message was therefore split into characters without its newline, which is why
        // a newline is added explicitly after the loop.
        foreach (char letter in message.ToCharArray())
        {
            textComp.text += letter;
            yield return 0;
            yield return new WaitForSeconds(letterPause);
        }
        textComp.text += "\n";
        yield return new WaitForSeconds(1f);

        foreach (char letter in message2.ToCharArray())
        {
            textComp.text += letter;
            yield return 0;
            yield return new WaitForSeconds(letterPause);
        }

        foreach (char letter in message3.ToCharArray())
        {
            textComp.text += letter;
            yield return 0;
            yield return new WaitForSeconds(letterPause);
        }
        mv2.RIGHT = true;
    }
}
