/*
 * Gives m_PosObj a vertical drag scroll with inertia and elastic edges. DragEvent and PressEvent
 * take input, and the Set methods supply the bounds and the target. Update writes m_ftDest_Y into
 * the object's Y each frame, coasts on leftover drag force after release and springs back into
 * [m_ftMinTop, m_ftMaxTop].
 */
using UnityEngine;
using LitJson;

public class Drag_Common : MonoBehaviour 
{
	public GameObject 	m_PosObj;
	private float 		m_ftForceDownRate = 20.0f;

	private float 		m_ftMoveSpeed = 20.0f;
	private float 		m_ftReturnRate = 10.0f;

	private float 		m_ftMinTop;
	private float 		m_ftMaxTop;

	private float 		m_ftDest_Y;
	private float 		m_ftDragForce;
	private bool 		m_bPress;

	void Update()
	{
		if( m_bPress )
		{
			Vector3 pos = m_PosObj.transform.position;
			pos.y = m_ftDest_Y;
			m_PosObj.transform.position = pos;

			m_ftDragForce = Mathf.MoveTowards(	m_ftDragForce , 
												0.0f , 
												Time.deltaTime * m_ftForceDownRate );
		}
		else
		{
			if( Mathf.Abs(m_ftDragForce) > 1.0f )
			{
				// Coasting speed scales with the force: a force of 40 on a 1000-px-high screen
				// moves 40/1000 × 2 × 20 = 1.6 units per second.
				m_ftDest_Y += ( m_ftDragForce / Screen.height * 2.0f * Time.deltaTime * m_ftMoveSpeed);
			}
			else
			{
				float min = Mathf.Clamp( m_ftDest_Y , 
											m_ftMinTop , 
											m_ftMaxTop );	// 瞬间回弹变化的过渡量

				m_ftDest_Y = Mathf.Lerp(	m_ftDest_Y , 
											min , 
											Time.deltaTime * m_ftReturnRate );
			}

			Vector3 pos = m_PosObj.transform.position;
			pos.y = m_ftDest_Y;
			m_PosObj.transform.position = pos;

			// At or past a bound, the force decays by Lerp, losing 10 × deltaTime of itself each
			// frame, instead of the steady 20 per second used inside.
			if( m_ftDest_Y <= m_ftMinTop || m_ftDest_Y >= m_ftMaxTop )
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

	private void SetMinTop(float ftNum)
	{
		m_ftMinTop = ftNum;
	}

	private void SetMaxTop(float ftNum)
	{
		m_ftMaxTop = ftNum;
	}

	private void SetDest_Y(float ftNum)
	{
		m_ftDest_Y = ftNum;
	}

	private void DragEvent(Vector2 delta)
	{
		// A 100 px drag on a 1000 px screen moves the target 0.2 units; the clamp allows 0.3 of
		// overscroll past each bound.
		m_ftDest_Y += (delta.y / Screen.height * 2.0f);

		m_ftDest_Y = Mathf.Clamp( m_ftDest_Y , 
									m_ftMinTop - 0.3f , 
									m_ftMaxTop + 0.3f );

		// The force is a running average of the latest deltas and feeds the glide after release.
		m_ftDragForce = ( m_ftDragForce + delta.y ) * 0.5f;
	}

	private void PressEvent(bool isDown)
	{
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
