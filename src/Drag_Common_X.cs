/*
 * Gives m_PosObj a horizontal drag scroll with inertia. Its X follows m_ftDest_X while pressed and
 * coasts on the averaged drag force after release. Once that force falls to 1 or below, it eases
 * back into [m_ftMinLeft, m_ftMaxLeft].
 */
using UnityEngine;
using LitJson;

public class Drag_Common_X : MonoBehaviour 
{
	public GameObject 	m_PosObj;
	private float 		m_ftForceDownRate = 20.0f;

	private float 		m_ftMoveSpeed = 20.0f;
	private float 		m_ftReturnRate = 10.0f;

	private float 		m_ftMinLeft;
	private float 		m_ftMaxLeft;

	private float 		m_ftDest_X;
	private float 		m_ftDragForce;
	private bool 		m_bPress;

	void Update()
	{
			if( m_bPress )
			{
				Vector3 pos = m_PosObj.transform.position;
				pos.x = m_ftDest_X;
				m_PosObj.transform.position = pos;
				
				m_ftDragForce = Mathf.MoveTowards(	m_ftDragForce , 
					0.0f , 
					Time.deltaTime * m_ftForceDownRate );
			}
			else
			{
				// Above 1 the object keeps gliding; the step still divides by Screen.height, so a
				// force of 40 on a 1000-px-high screen gives 1.6 units per second.
				if( Mathf.Abs(m_ftDragForce) > 1.0f )
				{
					m_ftDest_X += ( m_ftDragForce / Screen.height * 2.0f * Time.deltaTime * m_ftMoveSpeed);
				}
				else
				{
					float min = Mathf.Clamp( m_ftDest_X , 
						m_ftMinLeft , 
						m_ftMaxLeft );	// 瞬间回弹变化的过渡量
					
					// The target eases toward its nearest in-range value, so inside the bounds it
					// stays put and outside it springs back.
					m_ftDest_X = Mathf.Lerp(	m_ftDest_X , 
						min , 
						Time.deltaTime * m_ftReturnRate );
				}
				
				Vector3 pos = m_PosObj.transform.position;
				pos.x = m_ftDest_X;
				m_PosObj.transform.position = pos;
				
				if( m_ftDest_X <= m_ftMinLeft || m_ftDest_X >= m_ftMaxLeft )
				{
					m_ftDragForce = Mathf.Lerp(	m_ftDragForce , 
						0.0f , 
						Time.deltaTime * 10.0f );
				}
				else
				{
					m_ftDragForce = Mathf.MoveTowards(	m_ftDragForce , 
						0.0f , 
						Time.deltaTime * m_ftForceDownRate );
				}
			}

	}

	private void SetMinLeft(float ftNum)
	{
		m_ftMinLeft = ftNum;
	}
	
	private void SetMaxLeft(float ftNum)
	{
		m_ftMaxLeft = ftNum;
	}
	
	private void SetDest_X(float ftNum)
	{
		m_ftDest_X = ftNum;
	}
	
	private void DragEvent(Vector2 delta)
	{
		// Dragging moves the target by delta.x / Screen.height × 2, and the clamp allows 0.3
		// beyond each bound.
		m_ftDest_X += (delta.x / Screen.height * 2.0f);
		
		m_ftDest_X = Mathf.Clamp( m_ftDest_X , 
			m_ftMinLeft - 0.3f , 
			m_ftMaxLeft + 0.3f );
		
		m_ftDragForce = ( m_ftDragForce + delta.x ) * 0.5f;
	}
	
	private void PressEvent(bool isDown)
	{
		// Pressing zeroes the force, so a new drag does not inherit the previous glide.
		m_bPress = isDown;
		if( m_bPress )
		{
			m_ftDragForce = 0.0f;
		}
	}
	
	private void ResetForce()
	{
		m_ftDragForce = 0.0f;
	}
	
	private void OnEnable()
	{
		m_ftDragForce = 0.0f;
	}

}
