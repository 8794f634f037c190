/*
 * Slides an object between preset positions. Reset places it at the initial position and stops,
 * Show and Hide set the target, and Update moves it toward that target each frame until it
 * arrives. Every position and the rate are multiplied by 0.0010416670 before use.
 */
using UnityEngine;

public class FadeIn_FadeOut : MonoBehaviour {

	private bool m_bActive = false;

	private Vector3 m_vCurPos = Vector3.zero;
	private Vector3 m_vDestPos = Vector3.zero;
	
	public Vector3 m_vInitPos = Vector3.zero;

	public Vector3 m_vShowPos = Vector3.zero;
	
	public Vector3 m_vHidePos = Vector3.zero;
	
	public float m_ftFadeRate = 700.0f;
	
	void Reset() {
		m_vCurPos = m_vInitPos;
		m_vCurPos = m_vCurPos * 0.0010416670f;
		transform.position = m_vCurPos;
		
		m_bActive = false;
	}
	
	void Show() {	
		m_vDestPos = m_vShowPos * 0.0010416670f;
		
		m_bActive = true;
	}
	
	void Hide() {		
		m_vDestPos = m_vHidePos * 0.0010416670f;
		
		m_bActive = true;
	}
	
	void Update(){
		if(!m_bActive)
		{
			return;
		}
		
		// The step per frame is deltaTime × rate × 0.0010416670, which at the default rate of 700
		// is about 0.73 units per second. Within 0.001 of the target, it snaps there and stops.
		m_vCurPos = Vector3.MoveTowards(m_vCurPos, m_vDestPos, Time.deltaTime * m_ftFadeRate * 0.0010416670f);
		if(Vector3.Distance(m_vCurPos, m_vDestPos) < 0.001f)
		{
			m_vCurPos = m_vDestPos;
			
			m_bActive = false;
		}
		
		transform.position = m_vCurPos;
	}
}
