/*
 * Input relay on a ClothingList row: clicks call SelectOne on m_Root, and drags and presses go to
 * the clothing list's own components by SendMessage.
 */
using UnityEngine;

public class Clothing_Element_List_Event : MonoBehaviour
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

		m_UI.GetComponent<Base>().m_ClothingList.SendMessage("DragEvent", delta, SendMessageOptions.DontRequireReceiver);
	}

	void OnPress(bool isDown)
	{
		if (null == m_UI)
		{
			m_UI = GameObject.FindWithTag("UI");
		}

		m_UI.GetComponent<Base>().m_ClothingList.SendMessage("PressEvent", isDown, SendMessageOptions.DontRequireReceiver);
	}
}
