using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A component holding an InputField reference, with no behaviour of its own.
/// </summary>
public class Testnubmer : MonoBehaviour
{

    // Start is called before the first frame update
    public InputField dsa;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
