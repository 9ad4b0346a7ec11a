/*
 * Reveals the Text component's starting string one character at a time, as a typewriter effect.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Typetext : MonoBehaviour
{
    public float letterPause;
    private string message;
    private Text textComp;

    // Use this for initialization
    void Start()
    {
        textComp = GetComponent<Text>();
        message = textComp.text;
        textComp.text = string.Empty;
        StartCoroutine(TypeText());
    }

    IEnumerator TypeText()
    {
        foreach (char letter in message)
        {
            textComp.text += letter;
            // Each letter waits one frame and then letterPause seconds, so ten letters at 0.1 take
            // about one second plus ten frames.
            yield return 0;
            yield return new WaitForSeconds(letterPause);
        }
    }
}
