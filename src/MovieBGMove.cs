/*
 * Slides the object toward m_vDestPos at m_ftRate units per second.
 */
using UnityEngine;

public class MovieBGMove : MonoBehaviour 
{
	public float	m_ftRate;
	public Vector3	m_vDestPos = Vector3.zero;
	
	void Update()
	{
		Vector3 v0 = transform.position;
		v0 = Vector3.MoveTowards(v0, m_vDestPos, Time.deltaTime * m_ftRate);
		transform.position = v0;
	}
}
