/*
 * Types seven messages into a UI Text letter by letter across three pages, clearing the text after
 * a two-second hold between pages. It then sets Movement2's UP flag, so the next upward swipe
 * completes that tutorial step. Each letter costs one frame plus letterPause seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class animatedTx2 : MonoBehaviour
{
    [SerializeField] private float letterPause;
    [SerializeField] private string message;
    [SerializeField] private string message2;
    [SerializeField] private string message3;
    [SerializeField] private string message4;
    [SerializeField] private string message5;
    [SerializeField] private string message6;
    [SerializeField] private string message7;
    [SerializeField] Text textComp;
    [SerializeField] GameObject tx1;
    [SerializeField] GameObject tx2;
    [SerializeField] Movement2 mv2;
    // Start is called before the first frame update
    void Start()
    {
        textComp.text = "";
        StartCoroutine(TypeText());
        // These appends run after the coroutine has already split message into characters at its
        // first yield, so message types without its newline. The other six messages get theirs
        // before their loops start.
        message2 += "\n";
        message3 += "\n";
        message += "\n";
        message4 += "\n";
        message5 += "\n";
        message6 += "\n";
        message7 += "\n";
    }

    IEnumerator TypeText()
    {
        foreach (char letter in message.ToCharArray())
        {
            textComp.text += letter;
            yield return 0;
            yield return new WaitForSeconds(letterPause);
        }
        // Puts message2 on its own line.
        textComp.text += "\n";

        foreach (char letter in message2.ToCharArray())
        {
            textComp.text += letter;
            yield return 0;
            yield return new WaitForSeconds(letterPause);
        }
        // A short pause between the second and third lines of the first page.
        yield return new WaitForSeconds(0.6f);
        foreach (char letter in message3.ToCharArray())
        {
            textComp.text += letter;
            yield return 0;
            yield return new WaitForSeconds(letterPause);
        }

        yield return new WaitForSeconds(2f);
        // Starts the second page, which holds messages 4 and 5.
        textComp.text = "";

        foreach (char letter in message4.ToCharArray())
        {
            textComp.text += letter;
            yield return 0;
            yield return new WaitForSeconds(letterPause);
        }

        foreach (char letter in message5.ToCharArray())
        {
            textComp.text += letter;
            yield return 0;
            yield return new WaitForSeconds(letterPause);
        }

        yield return new WaitForSeconds(2f);
        // Starts the third page, which holds messages 6 and 7.
        textComp.text = "";

        foreach (char letter in message6.ToCharArray())
        {
            textComp.text += letter;
            yield return 0;
            yield return new WaitForSeconds(letterPause);
        }

        foreach (char letter in message7.ToCharArray())
        {
            textComp.text += letter;
            yield return 0;
            yield return new WaitForSeconds(letterPause);
        }
        // Raised only after every letter is shown, so the swipe cannot count early.
        mv2.UP = true;
    }
}
