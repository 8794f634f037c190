/*
 * Walks a character to a target and runs the street/dial handoff on arrival. MoveTo from idle (5)
 * walks right (1), and MoveTo while in 1 walks left (0). Arriving in 1 hides the character and
 * tells the dial to show its button. Arriving in 0 sets idle, hides the dial, and reactivates and
 * resets the street.
 */
using UnityEngine;

public class Girl_InStreet : MonoBehaviour 
{
	public GameObject	m_Left;
	public GameObject	m_Left_Idle;
	public GameObject	m_Right;
	public GameObject	m_Right_Idle;
	
	public float	m_ftMoveSpeed = 2f;
	/// <summary>
	/// 99 matches no sprite case, so the first SetMoveDir call with 0, 1, 4 or 5 always changes the
	/// sprites.
	/// </summary>
	int		m_nMoveDir = 99;
	Vector3	m_vDestPos = Vector3.zero;
	
	// Update is called once per frame
	void Update () 
	{
		if(5 == m_nMoveDir)
		{
			return;
		}
		
		Vector3 v0 = transform.position;
		v0 = Vector3.MoveTowards(v0, m_vDestPos, Time.deltaTime * m_ftMoveSpeed);
		transform.position = v0;
		
		if( Vector3.Distance(v0, m_vDestPos) < 0.1f)
		{
			if(1 == m_nMoveDir)
			{
				gameObject.SetActive(false);
				
				GameObject obj0 = Base.GetInit().m_Dial;
				obj0.SendMessage("ShowButton", SendMessageOptions.DontRequireReceiver);
			}
			else if(0 == m_nMoveDir)
			{
				SetMoveDir(5);
				
				Base.GetInit().m_Dial.SetActive(false);
				GameObject obj0 = Base.GetInit().m_Street;
				obj0.SetActive(true);
				obj0.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);
			}
		}
	}
	
	void Reset()
	{
		// Clearing to 99 first stops SetMoveDir's equality check from skipping the switch to the
		// idle sprite when the state is already 5.
		m_nMoveDir = 99;
		SetMoveDir(5);
	}
	
	void MoveTo(Vector3 vDestPos)
	{
		m_vDestPos = vDestPos;

		if(5 == m_nMoveDir)
		{
			SetMoveDir(1);
		}
		else if(1 == m_nMoveDir)
		{
			SetMoveDir(0);
		}
	}
	
	void SetMoveDir(int nNew)
	{
		// Repeated calls with the current direction leave the sprites untouched.
		if(m_nMoveDir == nNew)
		{
			return;
		}

		m_nMoveDir = nNew;

		switch(m_nMoveDir)
		{
		case 0:
			{
				m_Left.SetActive(true);
				m_Left_Idle.SetActive(false);
				m_Right.SetActive(false);
				m_Right_Idle.SetActive(false);
			}
			break;
		case 1:
			{
				m_Left.SetActive(false);
				m_Left_Idle.SetActive(false);
				m_Right.SetActive(true);
				m_Right_Idle.SetActive(false);
			}
			break;
		case 4:
			{
				m_Left.SetActive(false);
				m_Left_Idle.SetActive(true);
				m_Right.SetActive(false);
				m_Right_Idle.SetActive(false);
			}
			break;
		case 5:
			{
				m_Left.SetActive(false);
				m_Left_Idle.SetActive(false);
				m_Right.SetActive(false);
				m_Right_Idle.SetActive(true);
			}
			break;
		default:
			break;
		}
	}
}
