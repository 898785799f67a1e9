using UnityEngine;

public class Jietuceshi : MonoBehaviour
{
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {




        // Searches by name every frame and destroys any such object that appears.
        if (GameObject.Find("Scifi_Structure_17"))
        {
            Destroy(GameObject.Find("Scifi_Structure_17"));
        }
    }
}
