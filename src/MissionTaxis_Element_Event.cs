/*
 * Forwards input on a ranking row: a click goes to the row root as SelectOne, while drag and press
 * go to the ranking window so the whole list scrolls together; the UI-tagged object is looked up
 * on first use and then cached.
 */
using UnityEngine;

public class MissionTaxis_Element_Event : MonoBehaviour
{
	GameObject m_UI;
	public GameObject m_Root;
	void OnClick()
	{
		m_Root.SendMessage("SelectOne",SendMessageOptions.DontRequireReceiver);
	}
	
	void OnDrag(Vector2 delta)
	{
		if (null == m_UI)
			m_UI = GameObject.FindWithTag("UI");
		m_UI.GetComponent<Base>().m_MissionTaxis.SendMessage("DragEvent",delta,SendMessageOptions.DontRequireReceiver);
	}
	
	void OnPress(bool isDown)
	{
		if (null == m_UI)
			m_UI = GameObject.FindWithTag("UI");
		m_UI.GetComponent<Base>().m_MissionTaxis.SendMessage("PressEvent",isDown,SendMessageOptions.DontRequireReceiver);
	}
}
