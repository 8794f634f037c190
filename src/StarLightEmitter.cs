/*
 * Spawns one effect child at this position every m_ftInterval seconds, each destroyed after 3 s.
 */
using UnityEngine;

public class StarLightEmitter : MonoBehaviour
{
    public GameObject m_EffectPrefab;
    public float m_ftInterval = 2;

    /// <summary>
    /// Starts at 0, so the first spawn comes once Time.time passes the interval.
    /// </summary>
    float m_ftLastTime;

	// Update is called once per frame
	void Update()
    {
        if (m_ftLastTime + m_ftInterval < Time.time)
        {
            m_ftLastTime = Time.time;

            GameObject obj = (GameObject)Instantiate(m_EffectPrefab, transform.position, Quaternion.identity);
            obj.transform.parent = gameObject.transform;
            Destroy(obj, 3);
        }
	}
}
