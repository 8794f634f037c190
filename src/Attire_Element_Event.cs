/*
 * Relays input on a list item: clicks go to m_Root as SelectOne, and drags and presses go to the
 * week ranking window's detail background.
 */
using UnityEngine;

/// <summary>
/// 服装预览单位
/// </summary>
public class Attire_Element_Event : MonoBehaviour
{
	public GameObject m_Root;
    
	/// <summary>
	/// Found by tag on the first drag or press and reused afterwards.
	/// </summary>
	GameObject m_UI;

	void OnClick()
	{
		//select this
		m_Root.SendMessage("SelectOne",SendMessageOptions.DontRequireReceiver);
	}

	void OnDrag(Vector2 delta)
	{
		if(null == m_UI)
		{
			m_UI = GameObject.FindWithTag("UI");
		}
		m_UI.GetComponent<Base>().m_WeekTaxis.GetComponent<WeekTaxisWindow>().m_Detail_BG.SendMessage("DragEvent",delta,SendMessageOptions.DontRequireReceiver);
	}
	
	void OnPress(bool isDown)
	{
		if(null == m_UI)
		{
			m_UI = GameObject.FindWithTag("UI");
		}
		m_UI.GetComponent<Base>().m_WeekTaxis.GetComponent<WeekTaxisWindow>().m_Detail_BG.SendMessage("PressEvent",isDown,SendMessageOptions.DontRequireReceiver);
	}
}
