using UnityEngine;
using UnityEngine.UI;
public class Shezhiyuyans : MonoBehaviour
{
    public string wenziID;
    // Start is called before the first frame update
    void Start()
    {
        // Translates once in Start using the key set in the Inspector; the label will not follow a
        // later language switch.
        this.gameObject.GetComponent<Text>().text =  Language.Get(this.wenziID);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
