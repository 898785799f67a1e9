using UnityEngine;
using UnityEngine.UI;
public class Shezhi2 : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Sets the label once at startup, so a later language change does not update it until the
        // object restarts.
        this.gameObject.GetComponent<TextMesh>().text = Language.Get("NAME");
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
