/*
 * On click, opens the quick-buy window and resets it for buying gems.
 */
using UnityEngine;

public class Buy_Gem : MonoBehaviour 
{
	void OnClick()
	{
		GameObject UI = GameObject.FindWithTag("UI");
		UI.GetComponent<Base>().m_QuickBuyWindow.SetActive( true );
		UI.GetComponent<Base>().m_QuickBuyWindow.SendMessage( "Reset", EUI_Type.QuickBuy_Gem, SendMessageOptions.RequireReceiver );
	}
}
