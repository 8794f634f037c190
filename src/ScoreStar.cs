/*
 * Spawns a set number of effects around this object, one every 0.5 s, each with a small random
 * offset and destroyed after 3 s. SetNum starts it; a negative m_nNum means idle.
 */
using UnityEngine;

public class ScoreStar : MonoBehaviour
{
    public GameObject m_EffectPrefab;

    float m_ftLastTime;
    int   m_nNum = -1;

	// Update is called once per frame
	void Update()
    {
        if (m_nNum < 0)
            return;

        if (m_ftLastTime + 0.5f < Time.time)
        {
            m_ftLastTime = Time.time;

            m_nNum -= 1;
            if (m_nNum >= 0)
            {
                Vector3 vPos = transform.position;
                vPos.x += Random.Range(-0.5f, 0.5f);
                vPos.y += Random.Range(-0.1f, 0.1f);

                GameObject obj = (GameObject)Instantiate(m_EffectPrefab, vPos, Quaternion.identity);
                obj.transform.parent = gameObject.transform;
                Destroy(obj, 3);
            }
        }
	}

    void SetNum(int nNum)
    {
        m_nNum = nNum;
        // A start time far in the past makes the first effect appear on the next frame. For
        // example, SetNum(3) gives three effects, then stops at -1.
        m_ftLastTime = -3600;
    }
}
