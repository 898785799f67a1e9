/*
 * Turns this object about the world Y axis, slowly and steadily while rotate is set, and also by
 * horizontal drags of the first touch.
 */
using UnityEngine;

public class TouchAndRotate : MonoBehaviour
{

    public float CameraRotationSpeed = 10f;
    public Vector3 touchposition;
    static int count = 0;
    public bool rotate;
    void Start()
    {

    }
    void Update()
    {
        if (rotate)
        {
            transform.Rotate(0f, -Time.deltaTime * 20f, 0f, Space.World);
        }
        if (Input.touchCount > 0)
        {
            count += Input.touchCount;
        }

        if (Input.touchCount > 0)
        {

            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                touchposition = Input.GetTouch(0).deltaPosition;
                Vector3 rot = transform.rotation.eulerAngles;
                // A drag to the right lowers the yaw: moving 10 pixels at the default speed of 10
                // turns it by 10 × 10 × 0.2 = 20 degrees.
                rot.y += -touchposition.x * CameraRotationSpeed * 0.2f;

                rot.y = Mathf.SmoothStep(rot.y, rot.y, Time.deltaTime);
                transform.rotation = Quaternion.Euler(rot);

            }
        }
    }
}
