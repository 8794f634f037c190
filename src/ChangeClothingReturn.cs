/*
 * Sends ReturnToLastState to the parent on press-down, ignoring presses within 0.4 s of the last
 * accepted one or a SetTime call.
 */
using UnityEngine;

public class ChangeClothingReturn : MonoBehaviour 
{
	private float m_ftLastPressTime = -3600.0f;
	void OnPress( bool isDown )
	{
		if( isDown == true && m_ftLastPressTime + 0.4f < Time.time )
		{
			m_ftLastPressTime = Time.time;
			transform.parent.SendMessage( "ReturnToLastState", SendMessageOptions.RequireReceiver );
		}
	}

	void SetTime()
	{
		m_ftLastPressTime = Time.time;
	}
}
