/*
 * Relays input on a beauty element. A click sends SelectOne to m_Root. Drags and presses are
 * broadcast to the Beauty UI under the UI-tagged object, which is found once and cached.
 */
using UnityEngine;

public class Beauty_Element_Event : MonoBehaviour 
{
	public GameObject m_Root;

	private GameObject m_UI = null;

	void OnClick()
	{
		m_Root.SendMessage( "SelectOne", SendMessageOptions.RequireReceiver );
	}

	void OnDrag(Vector2 delta)
	{
		if( null == m_UI )
		{
			m_UI = GameObject.FindWithTag("UI");
		}

		m_UI.GetComponent<Base>().m_Beauty_UI.BroadcastMessage( "DragEvent", delta, SendMessageOptions.RequireReceiver );
	}

	void OnPress(bool isDown)
	{
		if( null == m_UI )
		{
			m_UI = GameObject.FindWithTag("UI");
		}

		m_UI.GetComponent<Base>().m_Beauty_UI.BroadcastMessage( "PressEvent", isDown, SendMessageOptions.RequireReceiver );
	}
}
