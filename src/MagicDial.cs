/*
 * Eases local scale toward a target with Lerp each frame. Reset snaps to full size. Scale_Reduce
 * snaps to full size, then shrinks toward zero. Until either runs, the scale stays zero.
 */
using UnityEngine;

public class MagicDial : MonoBehaviour 
{
	Vector3	m_vCurScale = Vector3.zero;
	Vector3	m_vDestScale = Vector3.zero;
	
	void Update()
	{
		m_vCurScale = Vector3.Lerp(m_vCurScale, m_vDestScale, Time.deltaTime * 7f);
		transform.localScale = m_vCurScale;
	}
	
	void Reset()
	{
		m_vCurScale = new Vector3(1f, 1f, 1f);
		m_vDestScale = new Vector3(1f, 1f, 1f);
		transform.localScale = m_vCurScale;
	}
	
	void Scale_Reduce()
	{
		m_vCurScale = new Vector3(1f, 1f, 1f);
		m_vDestScale = new Vector3(0f, 0f, 0f);
		transform.localScale = m_vCurScale;
	}
}
