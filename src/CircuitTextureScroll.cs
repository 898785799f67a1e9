/*
 * Scrolls this particle system's material texture downward every frame by moving its texture
 * offset, resetting it to zero once it reaches -1.
 */
using UnityEngine;


public class CircuitTextureScroll : MonoBehaviour
{
    ParticleSystem ps;
    Material particleMaterial;
    public float partTextureScrollSpeed = -1f;
    Vector2 partOffset;
    void Start()
    {
        ps = GetComponent<ParticleSystem>();
        particleMaterial = ps.GetComponent<Renderer>().material;
        partOffset = particleMaterial.mainTextureOffset;
    }
    void LateUpdate()
    {
        partOffset.y += partTextureScrollSpeed * Time.deltaTime;

        // At the default speed of -1, the offset reaches -1 after one second and restarts.
        if (partOffset.y <= -1f)
        {
            partOffset.y = 0f;
        }
        particleMaterial.mainTextureOffset = partOffset;
    }
}
