/*
 * On click, sends GetPrize to the exchange window held by Base.
 */
using UnityEngine;

public class Exchange_GetPrize : MonoBehaviour {

	void OnClick()
	{
		GameObject UI = GameObject.FindWithTag("UI");
		UI.GetComponent<Base>().m_Exchange_UI.SendMessage("GetPrize", SendMessageOptions.DontRequireReceiver);
	}
}
