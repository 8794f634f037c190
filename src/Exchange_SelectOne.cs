/*
 * On click, sends SelectOne with this slot's m_nIndex to the exchange window held by Base.
 */
using UnityEngine;

public class Exchange_SelectOne : MonoBehaviour {

	public int m_nIndex = 0;

	void OnClick()
	{
		GameObject UI = GameObject.FindWithTag("UI");
		UI.GetComponent<Base>().m_Exchange_UI.SendMessage("SelectOne", m_nIndex, SendMessageOptions.DontRequireReceiver);
	}
}
