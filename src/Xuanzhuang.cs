using UnityEngine;

public class Xuanzhuang : MonoBehaviour
{
    public float speed = 5f;
    GameObject sun;

    // Use this for initialization
    void Start()
    {
        sun = this.gameObject;
    }

    // Update is called once per frame
    void Update()
    {
        // speed is degrees per second around the local Y axis, independent of frame rate.
        this.gameObject.transform.Rotate(0f, Time.deltaTime * speed, 0f); //这个是物体的自旋转 ，绕Y
    }

}
