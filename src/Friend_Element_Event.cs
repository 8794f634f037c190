/*
 * Input relay for a friend row. Clicks go to m_Root as SelectOne, and drags and presses go to the
 * friend window's menu as DragEvent and PressEvent.
 */
using UnityEngine;

public class Friend_Element_Event : MonoBehaviour {

	public GameObject m_Root;
	
	private GameObject m_UI = null;

	void OnClick()
	{
		m_Root.SendMessage("SelectOne", SendMessageOptions.DontRequireReceiver);
	}
	
	void OnDrag(Vector2 delta)
	{
		// The UI object is looked up once and cached for later drag and press events.
		if(null == m_UI)
		{
			m_UI = GameObject.FindWithTag("UI");
		}
		
		m_UI.GetComponent<Base>().m_Friend.GetComponent<FriendWindow>().m_Menu_BG.SendMessage("DragEvent", delta, SendMessageOptions.DontRequireReceiver);
	}
	
	void OnPress(bool isDown) {
		if(null == m_UI)
		{
			m_UI = GameObject.FindWithTag("UI");
		}
		
		m_UI.GetComponent<Base>().m_Friend.GetComponent<FriendWindow>().m_Menu_BG.SendMessage("PressEvent", isDown, SendMessageOptions.DontRequireReceiver);
	}
}
