/*
 * One order slot: it shows the order name and, when clicked, replaces the order list with the
 * detail window for this order.
 */
using UnityEngine;

public class Order_Element : MonoBehaviour {

	public GameObject m_NameObj;
	public GameObject m_PrizeLabel;
	
	GameObject m_UI = null;
	
	MissionOrderTle m_Data = new MissionOrderTle();
	
	void SetOrderData( MissionOrderTle data )
	{
		m_Data = data;
		m_NameObj.GetComponent<UILabel>().text = m_Data.strName;
	}

	void SelectOne()
	{
	}
	
	void OnClick()
	{
		if ( null == m_UI)
		{
			m_UI = GameObject.FindWithTag("UI");
		}
		
		m_UI.GetComponent<Base>().m_OrderWindow.SetActive(false);
		m_UI.GetComponent<Base>().m_OrderDetail.SetActive(true);
		// Reset is sent before SetOrderData, so the detail window ends up showing this order.
		m_UI.GetComponent<Base>().m_OrderDetail.SendMessage("Reset", SendMessageOptions.DontRequireReceiver );
		m_UI.GetComponent<Base>().m_OrderDetail.SendMessage("SetOrderData", m_Data, SendMessageOptions.DontRequireReceiver );
	}
}
