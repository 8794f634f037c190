/*
 * Grows the object from zero to full scale, then shrinks it back to zero, where it stays.
 */
using UnityEngine;

public class StarLightScale : MonoBehaviour
{
    int            m_nProgress;

    Vector3        m_vScale    = Vector3.zero;
    /// <summary>
    /// Scale change per second along the scale vector. The distance from 0 to (1,1,1) is about
    /// 1.73, so each half takes about 0.14 s at 12.
    /// </summary>
    public float   m_ftRate    = 12;

	// Use this for initialization
	void Start()
    {
        m_vScale = new Vector3(0, 0, 0);
        transform.localScale = m_vScale;

        m_nProgress = 0;
	}
	
	// Update is called once per frame
	void Update()
    {
        Vector3 vRealScale = Vector3.zero;

        if (m_nProgress == 0)
        {
            vRealScale = new Vector3(1, 1, 1);
            if (Vector3.Distance(m_vScale, vRealScale) < 0.01f)
            {
                // Within 0.01 of full size, the target switches to zero in the same frame.
                m_nProgress = 1;
                vRealScale = Vector3.zero;
            }
        }
        else if (m_nProgress == 1)
        {
            vRealScale = Vector3.zero;
        }

        m_vScale = Vector3.MoveTowards(m_vScale, vRealScale, Time.deltaTime * m_ftRate);

        transform.localScale = m_vScale;
	}
}
