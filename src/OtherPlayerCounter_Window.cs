/*
 * Shows another player's shop slots and starts purchases. Reset stores the shop info, RefreshData
 * patches one slot from a sale result, and both redraw every element. Buy checks the slot and the
 * player's gems before handing a purchase request to the attire info window.
 */
using UnityEngine;
using System.Collections.Generic;

public class OtherPlayerCounter_Window : MonoBehaviour {

	SCLadyShopInfo m_Data;

	public GameObject m_Label_Title;
	public List<GameObject> m_ElementList = new List<GameObject>();
	
	void Start()
	{
		m_Label_Title.GetComponent<UILabel>().text = "购买物品";
	}
	
	void Reset( SCLadyShopInfo data )
	{
		m_Data = data;
		
		RefreshElement();
	}
	
	void RefreshData( SCAddOnlineSaleResult refreshInfo )
	{
		m_Data.slots[refreshInfo.indx] = refreshInfo.iid;
		m_Data.price[refreshInfo.indx] = refreshInfo.price;
		
		RefreshElement();
	}
	
	void RefreshElement()
	{
		// Element i reads slots[i] and price[i], so both arrays need at least as many entries as
		// m_ElementList.
		for ( int i = 0; i < m_ElementList.Count; i++ )
		{
	        CheckWindow.AttireInfo checkInfo = new CheckWindow.AttireInfo();
			
	        checkInfo.nID = m_Data.slots[i];
	        checkInfo.nPrice = m_Data.price[i];
			
	        m_ElementList[i].SendMessage("SetData", checkInfo, SendMessageOptions.DontRequireReceiver);
		}
	}
	
	void Buy( int nIndex )
	{
		// Slots holding id 0 cannot be bought.
		if( m_Data.slots[nIndex] == 0 )
			return;

		GameObject baseObj = GameObject.FindWithTag("UI");

		// Too few gems opens the gem pay tip instead, for example 50 gems against a price of 80.
		if( Singleton<PlayerHelper>.InStance().GetGem() < m_Data.price[nIndex] )
		{
			baseObj.GetComponent<Base>().m_PayTipWindow.SetActive(true);
			baseObj.GetComponent<Base>().m_PayTipWindow.SendMessage("Reset", EUI_Type.PayTip_Gem, SendMessageOptions.DontRequireReceiver);
			
			return;
		}

		CSAskBuyOnlineGoods req = new CSAskBuyOnlineGoods();
		req.owneruid = m_Data.uid;
		req.indx = nIndex;
		req.iid = m_Data.slots[nIndex];
		req.price = m_Data.price[nIndex];
		
		baseObj.GetComponent<Base>().m_AttireInfo.SetActive(true);
		baseObj.GetComponent<Base>().m_AttireInfo.SendMessage("Reset", req.iid, SendMessageOptions.DontRequireReceiver);
		baseObj.GetComponent<Base>().m_AttireInfo.SendMessage("SetNetData", req, SendMessageOptions.DontRequireReceiver);
	}
}
