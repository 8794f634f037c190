/*
 * Click handler that forwards its index to the quick-buy window's Buy.
 */
using UnityEngine;

public class QuickBuy_Buy : MonoBehaviour 
{
	public int m_nIndex;

	void OnClick()
	{
		GameObject ui = GameObject.FindWithTag("UI");
		ui.GetComponent<Base>().m_QuickBuyWindow.SendMessage("Buy",m_nIndex,SendMessageOptions.DontRequireReceiver);
	}

}
