/*
 * Every 0.2 s, spawns an effect under this object at a random x within ±0.75 and y -1.2, with a
 * uniform random scale between 0.1 and 0.5.
 */
using UnityEngine;

public class UI_Bladder_Emitter : MonoBehaviour
{
    public GameObject m_EffectPrefab;

    float m_ftLastTime;
    float m_ftInterval = 0.2f;

	// Update is called once per frame
	void Update()
    {
        if (m_ftLastTime + m_ftInterval < Time.time)
        {
            m_ftLastTime = Time.time;

            Vector3 initPos = new Vector3(0, -1.2f, 0);
            initPos.x += Random.Range(-0.75f, 0.75f);

            Vector3 initScale = new Vector3(1, 1, 1);

            initScale *= Random.Range(0.1f, 0.5f);

            GameObject obj = (GameObject)Instantiate(m_EffectPrefab, initPos, Quaternion.identity);
            // The position is given in world space and parenting keeps it. The scale is set after
            // parenting, so it is relative to this object.
            obj.transform.parent = gameObject.transform;
            obj.transform.localScale = initScale;
        }
	}
}
