/*
 * Every 2 s, spawns an effect under this object at a random x within ±0.75 and y 0.1 in world
 * space, with its local scale set to 1.
 */
using UnityEngine;

public class UI_Leaf_Emitter : MonoBehaviour
{
    public GameObject m_EffectPrefab;

    /// <summary>
    /// Starts at 0, so the first spawn waits until Time.time passes 2 s.
    /// </summary>
    float m_ftLastTime;
    float m_ftInterval = 2;

	// Update is called once per frame
	void Update()
    {
        if (m_ftLastTime + m_ftInterval < Time.time)
        {
            m_ftLastTime = Time.time;

            Vector3 initPos = new Vector3(0, 0.1f, 0);
            initPos.x += Random.Range(-0.75f, 0.75f);

            Vector3 initScale = new Vector3(1, 1, 1);

            GameObject obj = (GameObject)Instantiate(m_EffectPrefab, initPos, Quaternion.identity);
            obj.transform.parent = gameObject.transform;
            obj.transform.localScale = initScale;
        }
	}
}
