/*
 * Zoom-in for a score result: Reset sets the scale to 5, and Update eases it toward 1. Once the
 * scale is within 0.01 of 1, it sends ShakeStart once per Reset.
 */
using UnityEngine;

public class ScoreResult : MonoBehaviour {

	private 	bool  m_bShake = false;
		
	private 	Vector3 	m_vScale	=	Vector3.zero;

	// Update is called once per frame
	void Update () 
	{
		m_vScale = Vector3.Lerp(m_vScale,new Vector3(1,1,1),Time.deltaTime * 22.0f);
		transform.localScale = m_vScale;

		if(m_bShake == false && Mathf.Abs(m_vScale.x - 1.0f) < 0.01f)
		{
			SendMessage("ShakeStart",SendMessageOptions.DontRequireReceiver);
			m_bShake = true;
		}

	}

	void Reset()
	{
		m_vScale = new Vector3(5,5,5);
		transform.localScale = m_vScale;
		m_bShake = false;
	}
}
