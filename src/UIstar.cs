/*
 * On start, resets the StartDenglu preference to 0 and calls Language.Get for Title.
 */
using UnityEngine;

public class UIstar : MonoBehaviour
{
    public Musicjiaoben bofang;

    private void Start()
    {  
        PlayerPrefs.SetInt("StartDenglu", 0);
        Language.Get("Title");
    }

    private void Update()
    {
    }
}
