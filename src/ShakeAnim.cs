/*
 * ShakeStart makes the object jitter vertically around where it was for 0.5 s. It flips sides
 * every frame with an amplitude of 0.02 times the time left (0.01 at first), then the object is
 * put back.
 */
using UnityEngine;

public class ShakeAnim : MonoBehaviour
{
    Vector3        m_vInitPos  = Vector3.zero;

    int            m_nDir      = 1;
    float          m_ftDuration= -1;

	// Update is called once per frame
	void Update()
    {
        if (m_ftDuration > 0)
        {
            m_ftDuration -= Time.deltaTime;
            if (m_ftDuration < 0)
            {
                m_ftDuration = -1;
                transform.position = m_vInitPos;
                return;
            }

            m_nDir *= -1;

            Vector3 vPos = m_vInitPos;
            vPos.y += m_nDir * m_ftDuration * 0.02f;

            transform.position = vPos;

            
        }
	}

    void ShakeStart()
    {
        m_vInitPos  = transform.position;
        m_ftDuration= 0.5f;
        m_nDir      = 1;
    }
}
