/*
 * On click, asks the exchange window to show its detail panel and advances the exchange cover
 * sequence.
 */
using UnityEngine;

public class ExchangeDetail_Open : MonoBehaviour {

	private void OnClick()
	{
		GameObject UI = GameObject.FindWithTag("UI");
		UI.GetComponent<Base>().m_Exchange_UI.SendMessage("ShowExchangeDetail", SendMessageOptions.DontRequireReceiver);
		
		UI.GetComponent<Base>().m_Cover_Exchange.SendMessage("Cover_Next", SendMessageOptions.DontRequireReceiver);
	}
}
