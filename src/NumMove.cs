/*
 * Rises one unit above its Start position at 5 units per second, then stays there.
 */
using UnityEngine;

public class NumMove : MonoBehaviour 
{
	Vector3 m_vDestPos = Vector3.zero;
	
	void Start()
	{
		m_vDestPos = transform.position;
		m_vDestPos.y ++;
	}
	
	void Update()
	{
		Vector3 v0 = transform.position;
		v0 = Vector3.MoveTowards(v0, m_vDestPos, Time.deltaTime * 5f);
		transform.position = v0;
	}
}
