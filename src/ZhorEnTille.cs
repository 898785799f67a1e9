/*
 * Shows either the Chinese or the English object once at start, based on the stored language
 * preference.
 */
using UnityEngine;

public class ZhorEnTille : MonoBehaviour
{
    public GameObject zh;
    public GameObject en;
    private void Start()
    {
        // Only an exact, case-sensitive ZH shows zh; any other value, or an unset key, shows en.
        if (PlayerPrefs.GetString("YUYANNAGE").Equals("ZH"))
        {
            zh.SetActive(true);
            en.SetActive(false);
        }
        else {
            zh.SetActive(false);
            en.SetActive(true);
        }
    }

    private void Update()
    {
        
    }
}
