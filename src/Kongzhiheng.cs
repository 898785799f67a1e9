/*
 * Each time the object is enabled, sets the Text heng to wrap horizontally.
 */
using UnityEngine;
using UnityEngine.UI;

public class Kongzhiheng : MonoBehaviour
{
    public Text heng;
    private void OnEnable()
    {
        heng.horizontalOverflow=HorizontalWrapMode.Wrap;
    }
    private void Update()
    {
     
    }
}
