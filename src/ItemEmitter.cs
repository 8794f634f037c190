/*
 * Every 0.2 s spawns a random prefab from m_ItemList at the emitter with a random z spin of
 * 100–500, then destroys it after 1.5 s.
 */
using UnityEngine;
using System.Collections.Generic;

public class ItemEmitter : MonoBehaviour 
{
	public List<GameObject>	m_ItemList = new List<GameObject>();
	/// <summary>
	/// Starting far in the past makes the first frame spawn at once.
	/// </summary>
	float					m_ftTime = -3600f;

	// Update is called once per frame
	void Update () 
	{
		if(0 == m_ItemList.Count)
		{
			return;
		}
		
		if(m_ftTime + 0.2f < Time.time)
		{
			m_ftTime = Time.time;
			
			int n0 = Random.Range(0, m_ItemList.Count);
			
			GameObject newItem = (GameObject)Instantiate(m_ItemList[n0], transform.position, Quaternion.identity);
			newItem.GetComponent<selfRotate>().m_vRate.z = Random.Range(100f, 500f);
			Destroy(newItem, 1.5f);
		}
	}
}
