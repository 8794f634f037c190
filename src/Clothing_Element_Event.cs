/*
 * Input relay on a depot row: clicks call SelectOne on m_Root, and drags and presses go to the
 * depot window's own components by SendMessage rather than broadcast.
 */
using UnityEngine;

public class Clothing_Element_Event : MonoBehaviour
{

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

		m_UI.GetComponent<Base>().m_DepotWindow.SendMessage("DragEvent", delta, SendMessageOptions.DontRequireReceiver);
	}

	void OnPress(bool isDown)
	{
		if (null == m_UI)
		{
			m_UI = GameObject.FindWithTag("UI");
		}

		m_UI.GetComponent<Base>().m_DepotWindow.SendMessage("PressEvent", isDown, SendMessageOptions.DontRequireReceiver);
	}
}
