/*
 * Types three serialized messages into a UI Text one character at a time, then hides one object
 * and shows another. Start clears the text and launches the coroutine. The newlines appended after
 * that still arrive before any typing, because the coroutine first waits two seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AnimatedText : MonoBehaviour
{
    [SerializeField] private float letterPause;
    [SerializeField] private string message;
    [SerializeField] private string message2;
    [SerializeField] private string message3;
    [SerializeField] Text textComp;
    [SerializeField] GameObject tx1;
    [SerializeField] GameObject tx2;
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
        yield return new WaitForSeconds(2f);
        foreach (char letter in message.ToCharArray())
        {
            textComp.text += letter;
            // Each letter costs one frame plus letterPause seconds, so with letterPause 0.05 a
            // 20-character line takes about one second plus 20 frames.
            yield return 0;
            yield return new WaitForSeconds(letterPause);
        }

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

        yield return new WaitForSeconds(2f);
        tx1.SetActive(false);
        tx2.SetActive(true);

    }
}
