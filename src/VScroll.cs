/*
 * Moves this object's y toward one of two set positions at a fixed speed each frame. Reset snaps
 * to the start position, and ToPos_0 or ToPos_1 choose the goal.
 */
using UnityEngine;

//垂直方向滚动

public class VScroll : MonoBehaviour {
	private float m_ftCur_Y;
	private float m_ftDest_Y;
	public float m_ft_Y_Init;
	public float m_ft_Y_0;
	public float m_ft_Y_1;
	/// <summary>
	/// 4800 times the 0.5/480 scale in Update gives a speed of 5 units per second.
	/// </summary>
	private float m_ftFadeRate = 300.0f * 16;
	
	void Reset(){
		// Uses the same scale as the targets, so a value of 480 becomes y 0.5.
		m_ftCur_Y = m_ft_Y_Init * 0.5f / 480.0f;
		m_ftDest_Y = m_ftCur_Y;
		Vector3 v3Pos = transform.position;
		v3Pos.y = m_ftCur_Y;
		transform.position = v3Pos;			//重置起始位置

	}

	void ToPos_0(){
		m_ftDest_Y = m_ft_Y_0 * 0.5f / 480.0f;
	}

	void ToPos_1(){
		m_ftDest_Y = m_ft_Y_1 * 0.5f / 480.0f;
	}

	// Update is called once per frame
	void Update () {
		m_ftCur_Y = Mathf.MoveTowards(m_ftCur_Y, m_ftDest_Y, Time.deltaTime * m_ftFadeRate*0.5f/480.0f);
		Vector3 v3Pos = transform.position;
		v3Pos.y = m_ftCur_Y;
		transform.position = v3Pos;
	}
}
