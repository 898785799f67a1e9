/*
 * Scrolls the renderer's main texture offset each frame by xSpeed and ySpeed units per second.
 */
using UnityEngine;

public class UVScroller : MonoBehaviour
{
    [Tooltip("Speed to scroll in the X direction")]
    public float xSpeed = 1;
    [Tooltip("Speed to scroll in the Y direction")]
    public float ySpeed;

    private float x;
    private float y;
    private Material material;

    void Start()
    {
        material = GetComponent<Renderer>().material;
    }

    void Update()
    {
        // Mathf.Repeat wraps the offset into 0..1, so at xSpeed 1 it climbs to 1 in one second and
        // then restarts at 0.
        x = Mathf.Repeat(x + (Time.deltaTime * xSpeed), 1);
        y = Mathf.Repeat(y + (Time.deltaTime * ySpeed), 1);
        material.mainTextureOffset = new Vector2(x,y);
    }
}
