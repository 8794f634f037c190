/*
 * Bobs the object around the position it had at Start on a four-second cycle: down 0.1 and back,
 * then up 0.1 and back.
 */
using UnityEngine;

public class GemAnim : MonoBehaviour
{
	private float m_ftTime;
	private Vector3 m_vInitPos = Vector3.zero;
	
	// Use this for initialization
	void Start () 
	{
		m_vInitPos = transform.position;
		
		m_ftTime = Time.time;
	}
	
	// Update is called once per frame
	void Update () 
	{
		float ft0 = Time.time - m_ftTime;
		Vector3 v0 = m_vInitPos;
		
		float ftCtrl = 1f;
		float ftHigh = 0.1f;
		
		// Time wraps into the range 0–4 s; for example, 2.5 s falls in the third quarter, giving
		// (2.5 − 2) / 1 × 0.1 = +0.05 on y.
		ft0 = ft0 % (ftCtrl * 4f);
		if(ft0 < ftCtrl * 1f)
		{
			v0.y += (ft0 - ftCtrl * 0f) / ftCtrl * -ftHigh;
			transform.position = v0;
		}
		else if(ft0 < ftCtrl * 2f) 
		{
			v0.y += (ftCtrl * 2f - ft0) / ftCtrl * -ftHigh;
			transform.position = v0;
		}
		else if(ft0 < ftCtrl * 3f) 
		{
			v0.y += (ft0 - ftCtrl * 2f) / ftCtrl * ftHigh;
			transform.position = v0;
		}
		else
		{
			v0.y += (ftCtrl * 4f - ft0) / ftCtrl * ftHigh;
			transform.position = v0;
		}
	}
}
