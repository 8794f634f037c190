/*
 * On click, opens the quick-buy window and resets it for the gold purchase type.
 */
using UnityEngine;

public class Buy_Gold : MonoBehaviour 
{
	void OnClick()
	{
		GameObject UI = GameObject.FindWithTag("UI");
		UI.GetComponent<Base>().m_QuickBuyWindow.SetActive( true );
		UI.GetComponent<Base>().m_QuickBuyWindow.SendMessage( "Reset", EUI_Type.QuickBuy_Gold, SendMessageOptions.RequireReceiver );
	}
}
