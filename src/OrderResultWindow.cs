/*
 * Displays the outcome of a submitted order: SetOrderData fixes which order is awaited, and
 * SetOrderResult fills in its success or failure text.
 */
using UnityEngine;

public class OrderResultWindow : MonoBehaviour 
{
	public GameObject m_Title_Label;
	
	public GameObject m_NameObj;
	
	public GameObject m_Prize_Label;
	
	MissionOrderTle m_OrderData = new MissionOrderTle();
	
	void Start () 
	{
	
		m_Title_Label.GetComponent<UILabel>().text = "订单结果";
	}
	
	void Reset()
	{
		
	}
	
	void SetOrderData( MissionOrderTle data )
	{
		m_OrderData = data;
		m_NameObj.GetComponent<UILabel>().text = string.Empty;
	}
	
	void SetOrderResult( OrderResult result )
	{
		// Results for another order id are ignored. Flag 0 shows strFailed, 1 shows strOk, and any
		// other value leaves the blank text set by SetOrderData.
		if( result.nID == m_OrderData.nOrderID )
		{
			if( result.nResult == 0 )
			{
				m_NameObj.GetComponent<UILabel>().text = m_OrderData.strFailed;
			}
			else if( result.nResult == 1 )
			{
				m_NameObj.GetComponent<UILabel>().text = m_OrderData.strOk;
			}
		}
	}
		
	void Close()
	{
		GameObject baseObj = GameObject.FindWithTag("UI");
		baseObj.GetComponent<Base>().m_OrderResult.SetActive(false);
		baseObj.GetComponent<Base>().m_OrderWindow.SetActive(true);
		baseObj.GetComponent<Base>().m_OrderWindow.SendMessage("Reset", SendMessageOptions.DontRequireReceiver );
	}
}
