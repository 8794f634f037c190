/*
 * Grows or shrinks from unit scale toward m_vDestScale at m_ftRate per second, ignoring the
 * object's starting scale.
 */
using UnityEngine;

public class ScaleAdd : MonoBehaviour 
{
	public Vector3	m_vDestScale = Vector3.zero;
	public float	m_ftRate = 20f;
	
	Vector3	m_vScale = new Vector3(1f, 1f, 1f);
	
	// Update is called once per frame
	void Update () 
	{
		m_vScale = Vector3.MoveTowards(m_vScale, m_vDestScale, Time.deltaTime * m_ftRate);
		transform.localScale = m_vScale;
	}
}
