using UnityEngine;
using UnityEngine.UI;

public class shopshezhi : MonoBehaviour
{
    public Button shop;

    public GameObject shopUI;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Checked every frame. The shop button stays disabled while shopUI itself is active,
        // whatever the state of its parents.
        if(shopUI.activeSelf==false)
        {
            shop.interactable = true;
        }
        else
        {
            shop.interactable = false;
        }
    }
}
