using UnityEngine;

public class Xuanzhuandaima : MonoBehaviour
{
    float z;//原始角度
    public float speed;//速度
    public bool isxingxing;
    GameObject texiao;
    Vector3 xunzhangs;
    void Start()
    {
        z = transform.eulerAngles.z;
        texiao = GameObject.Find("xunzhang");
    }
    void Update()
    {
        if (!isxingxing)
        {

            transform.Rotate(new Vector3(0, 0, Time.deltaTime * speed));
        }else
        {
            // z accumulates here, so the angle is set absolutely, advancing speed degrees per
            // second.
            transform.eulerAngles = new Vector3(0, 0, z += Time.deltaTime * speed);
        }
        // The medal effect shows only on a first win; on any other finish there is nothing to place.
        if (texiao == null) return;
        // transform.position is read as a screen point.
        xunzhangs = Camera.main.ScreenToWorldPoint(transform.position);
        texiao.transform.position = xunzhangs;
    }
}
