/*
 * RollStart turns on an item effect and shakes the object sideways for 2.4 s. After that, it
 * returns to its starting point and the effect turns off.
 */
using UnityEngine;

public class StreetAnim : MonoBehaviour
{
    Vector3        m_vInitPos  = Vector3.zero;

    float          m_ftTime    ;
    public GameObject m_ItemEffect;

	// Use this for initialization
	void Start()
    {
        // Resting position, captured once; later moves of the object are not picked up.
        m_vInitPos = transform.position;
	}
	
	// Update is called once per frame
	void Update()
    {
        float ftSpace = Time.time - m_ftTime;

        const float ftDuring = 2.4f;
        if (ftSpace > ftDuring)
        {
            transform.position = m_vInitPos;
            m_ItemEffect.SetActive(false);
            return;
        }

        Vector3 vCurrPos = m_vInitPos;
        const float ftSpaceTime = 0.1f;
        const float ftDist = 1.0f;

        // The shake is a triangle wave with a 0.4 s period: x goes to -1 by 0.1 s, back to 0 by
        // 0.2 s, to +1 by 0.3 s and back by 0.4 s, six cycles in all. For example, 0.45 s wraps to
        // 0.05 and gives x -0.5.
        ftSpace = ftSpace % (ftSpaceTime * 4);

        // The do/while(false) block lets each segment break out once it has set the position.
        do 
        {
            if (ftSpace < ftSpaceTime * 1)
            {
                vCurrPos.x += (ftSpace - (ftSpaceTime * 0)) / ftSpaceTime * (-ftDist);
                transform.position = vCurrPos;
                break;
            }

            if (ftSpace < ftSpaceTime * 2)
            {
                vCurrPos.x += ((ftSpaceTime * 2) - ftSpace) / ftSpaceTime * (-ftDist);
                transform.position = vCurrPos;
                break;
            }

            if (ftSpace < ftSpaceTime * 3)
            {
                vCurrPos.x += (ftSpace - (ftSpaceTime * 2)) / ftSpaceTime * (ftDist);
                transform.position = vCurrPos;
                break;
            }

            vCurrPos.x += ((ftSpaceTime * 4) - ftSpace) / ftSpaceTime * (ftDist);
            transform.position = vCurrPos;
        } while (false);
	}

    void RollStart()
    {
        m_ftTime = Time.time;
        m_ItemEffect.SetActive(true);
    }
}
