/*
 * Every 20 seconds, unloads unused assets and forces a garbage collection.
 */
using UnityEngine;

public class ResourceUnload : MonoBehaviour 
{
	float	m_ftDelay = 20f;
	
	void Update()
	{
		m_ftDelay -= Time.deltaTime;
		if(m_ftDelay < 0f)
		{
			m_ftDelay = 20f;
			Resources.UnloadUnusedAssets();
			System.GC.Collect();
		}
	}
}
