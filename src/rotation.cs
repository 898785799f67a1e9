using UnityEngine;

public class rotation : MonoBehaviour
{
    public float smooth = 20;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Turns smooth degrees per second about world Y; the default of 20 takes 18 s per full
        // turn.
        transform.Rotate(0, Time.deltaTime * smooth, 0, Space.World);
    }
}
