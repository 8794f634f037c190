/*
 * On click, sends Index_Add or Index_Reduce to the exchange window held by Base, depending on
 * m_bAdd.
 */
using UnityEngine;

public class Exchange_Page_Add_Reduce : MonoBehaviour {

	public bool m_bAdd = true;
	
	void OnClick(){
		GameObject UI = GameObject.FindWithTag("UI");
		if(m_bAdd)
		{
		 	UI.GetComponent<Base>().m_Exchange_UI.SendMessage("Index_Add", SendMessageOptions.DontRequireReceiver);
		}
		else
		{
			UI.GetComponent<Base>().m_Exchange_UI.SendMessage("Index_Reduce", SendMessageOptions.DontRequireReceiver);
		}
	}
}
