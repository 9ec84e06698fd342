/*
 * Types three messages into a Text one letter at a time. It starts after 2 s and pauses 1 s after
 * the first message, then saves TutorialDone and loads the Game scene 2 s later.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class txtanim4 : MonoBehaviour
{
    [SerializeField]
    private float letterPause;

    [SerializeField]
    private string message;

    [SerializeField]
    private string message2;

    [SerializeField]
    private string message3;

    [SerializeField]
    private Text textComp;

    [SerializeField]
    private GameObject tx1;

    [SerializeField]
    private GameObject tx2;

    [SerializeField]
    private Movement2 mv2;

    void Start()
    {
        textComp.text = "";
        // The coroutine runs only until its first 2 s wait, so the newlines added below are in
        // place before any message is read.
        StartCoroutine(TypeText());
        message += "\n";
        message2 += "\n";
        message3 += "\n";
    }

    IEnumerator TypeText()
    {
        yield return new WaitForSeconds(2);
        foreach (char letter in message.ToCharArray())
        {
            textComp.text += letter;
            // Yielding 0 waits one frame, so each letter costs one frame plus letterPause; with
            // letterPause at 0 that is one letter per frame.
            yield return 0;
            yield return new WaitForSeconds(letterPause);
        }

        yield return new WaitForSeconds(1);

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

        // TutorialDone is saved before the final 2 s wait, so it is already stored if the scene is
        // left during that wait.
        PlayerPrefs.SetInt("TutorialDone", 1);
        yield return new WaitForSeconds(2);
        SceneManager.LoadScene("Game");
    }
}
