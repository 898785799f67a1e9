/*
 * Steers a homing projectile at m_Target. For half a second it flies straight while slowing, then
 * it turns toward the target. Within 1.5 units it calls a hit method chosen by the target's layer
 * and its own clone name, then destroys itself. It is also destroyed after 15 seconds.
 */
using UnityEngine;
public class daodanzuizhongnwe : MonoBehaviour
{ 
    public float m_speed = 10;
    float m_uptimer = 0;
    float m_MaxLife = 15;
    public Transform m_Target;
    public float m_RotSpeed = 10;//角度相除得到时间
    float m_currLife = 0;

    float distanceToTarget;
    Collider colloder;
    void Start()
    {
        // With the collider off, hits are found only by the distance check below.
        colloder = gameObject.GetComponent<Collider>();
        colloder.enabled = false;
    }
    void FixedUpdate()
    {
        
            if (m_uptimer < 0.5f)
            {
                m_uptimer += Time.deltaTime;
                // For example, a projectile starting at speed 10 slows to 9 by the end of this
                // phase.
                m_speed -= 2 * Time.deltaTime;
                transform.position += transform.forward * m_speed * Time.deltaTime;
            }
            else
            {
                Vector3 dir = (m_Target.position - transform.position).normalized;
                // This is the degrees off course divided by m_RotSpeed. With the default of 10, a
                // 90-degree gap gives 9, so each step slerps only deltaTime/9 of the way, and the
                // turn grows stronger as the gap closes.
                float angle = Vector3.Angle(transform.forward, dir)/ m_RotSpeed;
                if (angle > 0.1f || angle < -0.1f)//弹道快速靠近目标物体
                {
                    transform.forward = Vector3.Slerp(transform.forward, dir, Time.deltaTime / angle).normalized;
                }
                else
                {
                    // Within about one degree of the target (at m_RotSpeed 10), it snaps onto the
                    // target direction and speeds up by 40 units per second.
                    m_speed += 40 * Time.deltaTime;
                    transform.forward = Vector3.Slerp(transform.forward, dir, 1).normalized;
                }
                transform.position += transform.forward * m_speed * Time.deltaTime;
            }

            m_currLife += Time.deltaTime;
            if (m_currLife > m_MaxLife)
            {
                Destroy(gameObject);
            }
        distanceToTarget = Vector3.Distance(transform.position, m_Target.position);
        if (distanceToTarget < 1.5)
        {
            if (m_Target.gameObject.layer == 10)
            {
                if (gameObject.name == "MisslileSuper(Clone)")
                {
                    m_Target.gameObject.GetComponent<AI>().Daodan();
                    Destroy(gameObject);
                }
                if (gameObject.name == "Misslile(Clone)")
                {
                    m_Target.gameObject.GetComponent<AI>().Daodan2();
                    Destroy(gameObject);
                }
            }
            if (m_Target.gameObject.layer == 8)
            {
                if (gameObject.name == "MisslileSuper(Clone)")
                {
                    m_Target.gameObject.GetComponent<PlayerControl>().SuperMisslileHit();
                    Destroy(gameObject);
                }
                if (gameObject.name == "Misslile(Clone)")
                {
                    m_Target.gameObject.GetComponent<PlayerControl>().MisslileHit();
                    Destroy(gameObject);
                }
            }
        }
    }
}
