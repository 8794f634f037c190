/*
 * On start, spawns m_nNum copies of the effect at this position as children, each destroyed after
 * 3 s.
 */
using UnityEngine;

public class StarEmitter : MonoBehaviour
{
    public GameObject m_EffectPrefab;
    public int m_nNum = 50;

	// Use this for initialization
	void Start()
    {
        for (int i = 0; i < m_nNum; ++i)
        {
            GameObject obj = (GameObject)Instantiate(m_EffectPrefab, transform.position, Quaternion.identity);
            obj.transform.parent = gameObject.transform;
            Destroy(obj, 3);
        }
	}
}
