/*
 * Prompts the player to buy gold, gems or power when short of one. Reset keeps the given type and
 * picks the prompt text from it. Confirm later uses that type to open the quick-buy window with
 * the matching QuickBuy type, then sends ScaleEnd to this object.
 */
using UnityEngine;

public class PayTipWindow : MonoBehaviour {
	
	public    GameObject     m_Label_Info;
	
	private   EUI_Type       m_eType   =EUI_Type.PayTip_Gold;
	
	private void Reset ( EUI_Type eType)
	{
		m_eType=eType;
		
		// The label is cleared first, so any type other than the three PayTip values leaves it
		// blank.
		m_Label_Info.GetComponent<UILabel>().text=string.Empty;
		switch(m_eType)
		{
		case EUI_Type.PayTip_Gold:
			 m_Label_Info.GetComponent<UILabel>().text="您的金币不够，要购买吗？";
			break;
		case EUI_Type.PayTip_Gem:
			 m_Label_Info.GetComponent<UILabel>().text="您的宝石不够，要购买吗？";
			break;
		case EUI_Type.PayTip_Power:
			m_Label_Info.GetComponent<UILabel>().text="您的体力不够，要购买吗？";
			break;
		default:
			break;
		}
	}
	
	private void Confirm()
	{
		 GameObject ui=GameObject.FindWithTag("UI");
		switch(m_eType)
		{
		case EUI_Type.PayTip_Gold:
			// Deactivating and reactivating the window runs its disable and enable handling again
			// before Reset configures it.
			ui.GetComponent<Base>().m_QuickBuyWindow.SetActive(false);
			ui.GetComponent<Base>().m_QuickBuyWindow.SetActive(true);
			ui.GetComponent<Base>().m_QuickBuyWindow.SendMessage("Reset",EUI_Type.QuickBuy_Gold,SendMessageOptions.DontRequireReceiver);
			break;
		case EUI_Type.PayTip_Gem:
			ui.GetComponent<Base>().m_QuickBuyWindow.SetActive(false);
			ui.GetComponent<Base>().m_QuickBuyWindow.SetActive(true);
			ui.GetComponent<Base>().m_QuickBuyWindow.SendMessage("Reset",EUI_Type.QuickBuy_Gem,SendMessageOptions.DontRequireReceiver);
			break;
		case EUI_Type.PayTip_Power:
			ui.GetComponent<Base>().m_QuickBuyWindow.SetActive(false);
			ui.GetComponent<Base>().m_QuickBuyWindow.SetActive(true);
			ui.GetComponent<Base>().m_QuickBuyWindow.SendMessage("Reset",EUI_Type.QuickBuy_Power,SendMessageOptions.DontRequireReceiver);
			break;
		default:
			break;
		}

		// ScaleEnd is sent for every type, including types that open nothing.
		SendMessage("ScaleEnd",SendMessageOptions.DontRequireReceiver);
	}

}
