/*
 * Input relay on a change-clothing row: clicks become SelectOne on m_Root, and drags and presses
 * are broadcast to ChangeClothing and all its children.
 */
using UnityEngine;

public class Clothing_Element_Change_Event : MonoBehaviour {

	private GameObject m_UI;

	public GameObject m_Root;

	void OnClick()
	{
		m_Root.SendMessage("SelectOne", SendMessageOptions.DontRequireReceiver);
	}

	void OnDrag(Vector2 delta)
	{
		// The UI object is looked up once and then cached.
		if (null == m_UI)
		{
			m_UI = GameObject.FindWithTag("UI");
		}

		m_UI.GetComponent<Base>().m_ChangeClothing.BroadcastMessage("DragEvent", delta, SendMessageOptions.DontRequireReceiver);
	}

	void OnPress(bool isDown)
	{
		if (null == m_UI)
		{
			m_UI = GameObject.FindWithTag("UI");
		}

		m_UI.GetComponent<Base>().m_ChangeClothing.BroadcastMessage("PressEvent", isDown, SendMessageOptions.DontRequireReceiver);

		// Only a press down triggers PressOne, and the release does not.
		if (isDown)
		{
			m_Root.SendMessage("PressOne", SendMessageOptions.DontRequireReceiver);
		}
	}
}
