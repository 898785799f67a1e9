/*
 * Types out the localized GAMEFIRST text one character every 0.1 seconds, starting one second
 * after Start, with a sound for each character, then reveals shurumingzi and plays sound 11.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Xianshiwenzi : MonoBehaviour
{
    private string str = "";
    private string s = "";
    public Text text;
    public GameObject shurumingzi;
    public UImain sud;
    private void Start()
    {
        str = Language.Get("GAMEFIRST");
        Invoke("PlayText", 1f);
    }
    void PlayText()
    {
        Debug.Log(str.Length);
        StartCoroutine(ShowText(str.Length));
    }
    IEnumerator ShowText(int strLength)
    {
        int i = 0;
        while (i < strLength)
        {
            // A 20-character string takes 2 seconds before the 1.5-second pause.
            yield return new WaitForSeconds(0.1f);
            s += str[i].ToString();
            text.text = s;
            i++;
            sud.PlayMenuSound(13);
        }
        yield return new WaitForSeconds(1.5f);
        shurumingzi.SetActive(true);
        sud.PlayMenuSound(11);
        StopAllCoroutines();
    }
}
