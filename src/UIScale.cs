/*
 * Pops a UI element open or closed by scale. ScaleStart grows it from 0 past 1.2 and settles at 1.
 * ScaleEnd swells it from 1 to 1.2, shrinks it to 0, then deactivates the parent object. Both move
 * the scale 12 units per second along the vector.
 */
using UnityEngine;

public class UIScale : MonoBehaviour
{
    /// <summary>
    /// 0 while heading to the 1.2 overshoot, 1 after reaching it.
    /// </summary>
    int            m_nProgress;

    Vector3        m_vScale    = Vector3.zero;

    /// <summary>
    /// Starts true with zero scale, so even without either call the element plays the opening pop.
    /// </summary>
    bool           m_bOpen     = true;

	// Update is called once per frame
	void Update()
    {
        Vector3 vOpenScale = new Vector3(1.2f, 1.2f, 1.2f);
        Vector3 vRealScale = Vector3.zero;

        if (true == m_bOpen)
        {
            if (m_nProgress == 0)
            {
                vRealScale = vOpenScale;
                if (Vector3.Distance(m_vScale, vRealScale) < 0.01f)
                {
                    m_nProgress = 1;
                    vRealScale = new Vector3(1, 1, 1);
                }
            }
            else if (m_nProgress == 1)
            {
                vRealScale = new Vector3(1, 1, 1);
            }
        }
        else
        {
            if (m_nProgress == 0)
            {
                vRealScale = vOpenScale;
                if (Vector3.Distance(m_vScale, vRealScale) < 0.01f)
                {
                    m_nProgress = 1;
                    vRealScale = new Vector3(0, 0, 0);
                }
            }
            else if (m_nProgress == 1)
            {
                vRealScale = new Vector3(0, 0, 0);

                if (Vector3.Distance(m_vScale, vRealScale) < 0.01f)
                {
                    // Deactivating the parent hides the parent together with this element and its
                    // siblings.
                    transform.parent.gameObject.SetActive(false);
                }
            }
        }

        // For example, going from 1 to 1.2 on each axis is about 0.35 along the vector, which
        // takes about 0.03 s at 12 per second.
        m_vScale = Vector3.MoveTowards(m_vScale, vRealScale, Time.deltaTime * 12);
        transform.localScale = m_vScale;
	}

    void ScaleStart()
    {
        m_vScale = new Vector3(0, 0, 0);
        transform.localScale = m_vScale;
        m_bOpen = true;
        m_nProgress = 0;
    }
    void ScaleEnd()
    {
        m_vScale = new Vector3(1, 1, 1);
        transform.localScale = m_vScale;
        m_bOpen = false;
        m_nProgress = 0;
    }
}
