/*
 * Moves the object with a random starting velocity in the XY plane, within ±m_ftForce on each
 * axis. The vertical speed then falls by m_ftAcceleration per second toward -1000.
 */
using UnityEngine;

public class StarMove : MonoBehaviour
{
    public float m_ftForce = 1;
    public float m_ftAcceleration = 2;
    
    Vector3 m_vDir = Vector3.zero;
    
	// Use this for initialization
	void Start()
    {
        m_vDir.x = Random.Range(-m_ftForce, m_ftForce);
        m_vDir.y = Random.Range(-m_ftForce, m_ftForce);
        m_vDir.z = 0;
	}
	
	// Update is called once per frame
	void Update()
    {
        m_vDir.y = Mathf.MoveTowards(m_vDir.y, -1000, Time.deltaTime * m_ftAcceleration);

        Vector3 position = transform.position;

        position += m_vDir * Time.deltaTime;

        transform.position = position;
	}
}
