/*
 * A click on a weekly row runs the row's SelectOne. Drag and press go to the week window's menu
 * layer, so scrolling works from any row.
 */
using UnityEngine;

//榜单事件

public class User_Element_Week_Event : MonoBehaviour {
	public GameObject m_Root;
	/// <summary>
	/// Cached after the first tag lookup.
	/// </summary>
	private GameObject m_UI;
	void OnClick(){
		m_Root.SendMessage("SelectOne",SendMessageOptions.DontRequireReceiver);
	}
	
	void OnDrag(Vector2 delta){
		if(null == m_UI){
			m_UI = GameObject.FindWithTag("UI");
		}
		m_UI.GetComponent<Base>().m_WeekTaxis.GetComponent<WeekTaxisWindow>().m_Menu_BG.SendMessage("DragEvent", delta,SendMessageOptions.DontRequireReceiver);
	}
	
	void OnPress(bool isDown){
		if(null == m_UI){
			m_UI = GameObject.FindWithTag("UI");
		}
		m_UI.GetComponent<Base>().m_WeekTaxis.GetComponent<WeekTaxisWindow>().m_Menu_BG.SendMessage("PressEvent", isDown,SendMessageOptions.DontRequireReceiver);
	}
}
