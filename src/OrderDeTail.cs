/*
 * Shows one order's description and leads either back to the order list or on to the clothing list
 * to pick an attire.
 */
using UnityEngine;

public class OrderDeTail : MonoBehaviour {
	
	public GameObject m_Title_Label;
	
	public GameObject m_NameObj;
	
	MissionOrderTle m_Data = new MissionOrderTle();
	
	void Start () {
	
		m_Title_Label.GetComponent<UILabel>().text = "订单详情";
	}
	
	void Reset()
	{
		
	}
	
	void SetOrderData( MissionOrderTle data )
	{
		m_Data = data;
		
		m_NameObj.GetComponent<UILabel>().text = m_Data.strDesc;
	}
	
	/// <summary>
	/// Returns to the order list and has it rebuild from the current order ids.
	/// </summary>
	void Close()
	{
		GameObject baseObj = GameObject.FindWithTag("UI");
		baseObj.GetComponent<Base>().m_OrderDetail.SetActive(false);
		baseObj.GetComponent<Base>().m_OrderWindow.SetActive(true);
		baseObj.GetComponent<Base>().m_OrderWindow.SendMessage("Reset", SendMessageOptions.DontRequireReceiver );
	}
	
	/// <summary>
	/// The clothing list is activated and then receives counter index -1, a Reset with AVTMAX and
	/// this order's data, in that order, before this window hides.
	/// </summary>
	void OrderDetailToClothingList()
	{
		GameObject baseObj = GameObject.FindWithTag("UI");
		
		baseObj.GetComponent<Base>().m_ClothingList.SetActive(true);
		baseObj.GetComponent<Base>().m_ClothingList.SendMessage("SetCounterIndex", -1, SendMessageOptions.DontRequireReceiver );
		baseObj.GetComponent<Base>().m_ClothingList.SendMessage("Reset", AttireTle.EAvtPart.AVTMAX, SendMessageOptions.DontRequireReceiver );
		baseObj.GetComponent<Base>().m_ClothingList.SendMessage("SetOrderData", m_Data, SendMessageOptions.DontRequireReceiver );
		baseObj.GetComponent<Base>().m_OrderDetail.SetActive(false);
	}
}
