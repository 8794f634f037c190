/*
 * Slides this object along x through the points in m_X_List in order, at m_ftRate units per
 * second, starting from m_ft_X_Init. ToAnim restarts the run and Update advances it.
 */
using UnityEngine;
using System.Collections.Generic;

//控件移动(水平方向)

public class UI_Anim_H : MonoBehaviour {
	public List<float> m_X_List = new List<float>();
	public float m_ftRate = 0.1f;
	public float m_ft_X_Init = 0;
	private float m_ftDelay = 0.0f;
	
	private float m_ftCur_X = 0;			//当前位置
	private float m_ftDest_X = 0;			//目标位置
	
	private int m_nIndex = 0;
	
	void ToAnim(int nDelay)
	{
		m_nIndex = 0;
		
		m_ftCur_X = m_ft_X_Init * 0.5f / 480.0f;
		// Values are scaled by 0.5/480, so 480 becomes 0.5 and 240 becomes 0.25. m_X_List must
		// hold at least one entry here.
		m_ftDest_X = m_X_List[m_nIndex] * 0.5f / 480.0f;
		
		Vector3 v3Pos = transform.position; 
		v3Pos.x = m_ftCur_X;
		transform.position = v3Pos;			//重置起始位置
		
		m_ftDelay = 0.0f;
	}
	
	void Update () 
	{
		m_ftDelay -= Time.deltaTime;
		if(m_ftDelay>0.0f)
		{
			return;
		}
		
		m_ftCur_X = Mathf.MoveTowards(m_ftCur_X, m_ftDest_X,m_ftRate*Time.deltaTime );
		Vector3 v4 = transform.position;
		v4.x = m_ftCur_X;
		transform.position = v4;
		
		if(Mathf.Abs(m_ftCur_X-m_ftDest_X) < 0.01f)			//判断是否达到目标
		{
			m_nIndex += 1;
			if(m_nIndex < m_X_List.Count)
			{
				m_ftDest_X = m_X_List[m_nIndex] * 0.5f / 480.0f;
			}
			else
			{
				// An endless delay makes Update return early every frame, so the object stays at
				// the last point.
				m_ftDelay = float.MaxValue;
			}
		}
	}
	
}
