/*
 * Moves the object by m_vSpeed per second in world space and destroys it once m_ftDuration seconds
 * have passed.
 */
using UnityEngine;

public class UI_Bladder_Move : MonoBehaviour
{
    public float m_ftDuration = 5;
    public Vector3 m_vSpeed = Vector3.zero;
 
	// Update is called once per frame
	void Update()
    {
        m_ftDuration -= Time.deltaTime;
        if (m_ftDuration < 0)
        {
            Destroy(gameObject);
            return;
        }

        Vector3 position = transform.position;

        position += m_vSpeed * Time.deltaTime;

        transform.position = position;
	}
}
