/*
 * Pops the object in. ScaleStart zeroes the scale, which then grows at 12 units/s toward 0.3 and
 * settles at 0.2.
 */
using UnityEngine;

public class NpcFeeling : MonoBehaviour
{	
	int m_nProgress;
	Vector3 m_vScale = Vector3.zero;
	
	// Update is called once per frame
	void Update () 
	{
		Vector3 v0 = new Vector3(0.3f, 0.3f, 0.3f);
		Vector3 v1 = Vector3.zero;
		if(0 == m_nProgress)
		{
			v1 = v0;
			// Within 0.01 of 0.3, the target switches to 0.2 on the same frame.
			if(Vector3.Distance(m_vScale, v1) < 0.01f)
			{
				m_nProgress = 1;
				v1 = new Vector3(0.2f, 0.2f, 0.2f);
			}
		}
		else if(1 == m_nProgress)
		{
			v1 = new Vector3(0.2f, 0.2f, 0.2f);
		}
		
		m_vScale = Vector3.MoveTowards(m_vScale, v1, Time.deltaTime * 12f);
		transform.localScale = m_vScale;
	}
	
	void ScaleStart()
	{
		m_vScale = new Vector3(0f, 0f, 0f);
		transform.localScale = m_vScale;
		m_nProgress = 0;
	}
}
