/*
 * Forwards input on an order slot. Clicks go to m_Root as SelectOne, while drags and presses go to
 * the order window as DragEvent and PressEvent.
 */
using UnityEngine;

public class Order_Element_Event : MonoBehaviour {

	public GameObject m_Root;
	
	GameObject m_UI = null;
	
	void OnClick()
	{
		m_Root.SendMessage("SelectOne", SendMessageOptions.DontRequireReceiver );
	}
	
	void OnDrag( Vector2 delta )
	{
		// The UI root is found once by tag and cached.
		if ( null == m_UI)
		{
			m_UI = GameObject.FindWithTag("UI");
		}
		
		m_UI.GetComponent<Base>().m_OrderWindow.SendMessage("DragEvent", delta, SendMessageOptions.DontRequireReceiver );
	}
	
	void OnPress(bool isDown)
	{
		if ( null == m_UI)
		{
			m_UI = GameObject.FindWithTag("UI");
		}
		
		m_UI.GetComponent<Base>().m_OrderWindow.SendMessage("PressEvent", isDown, SendMessageOptions.DontRequireReceiver );
	}
}
