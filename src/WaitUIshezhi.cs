/*
 * Animates a waiting label by appending zero to six dots to the localized WAIT text, one more
 * every half second, and loops for as long as the coroutine runs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class WaitUIshezhi : MonoBehaviour
{
    public Text dengdai;
    private void OnEnable()
    {
        // Stopping by name first keeps a re-enable from running two loops at once.
        StopCoroutine("dengdaiUIs");
        StartCoroutine("dengdaiUIs");
    }
    IEnumerator dengdaiUIs()
    {
        dengdai.text = Language.Get("WAIT") + "";
        yield return new WaitForSeconds(0.5f);
        dengdai.text = Language.Get("WAIT") + ".";
        yield return new WaitForSeconds(0.5f);
        dengdai.text = Language.Get("WAIT") + "..";
        yield return new WaitForSeconds(0.5f);
        dengdai.text = Language.Get("WAIT") + "...";
        yield return new WaitForSeconds(0.5f);
        dengdai.text = Language.Get("WAIT") + "....";
        yield return new WaitForSeconds(0.5f);
        dengdai.text = Language.Get("WAIT") + ".....";
        yield return new WaitForSeconds(0.5f);
        dengdai.text = Language.Get("WAIT") + "......";
        yield return new WaitForSeconds(0.5f);
        // One pass takes 3.5 seconds; starting a fresh copy lets this one end and repeats the
        // cycle.
        StartCoroutine("dengdaiUIs");
    }
}
