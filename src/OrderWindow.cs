/*
 * Lists the player's network orders in a fixed set of element slots. Start asks the server for
 * order content and rebuilds on success, and Close returns to the shop.
 */
using UnityEngine;
using System.Collections.Generic;

public class OrderWindow :MonoBehaviour
{	
	public GameObject m_Title_Label;
	
	List<MissionOrderTle> m_OrderData = new List<MissionOrderTle>();
	
	public List<GameObject> m_ElementList = new List<GameObject>();
	
	void Start () 
	{
		m_Title_Label.GetComponent<UILabel>().text = "网络订单";
		
		Singleton<PlayerMissionHelper>.InStance().OnAskOrderMissionContent( ( resp )=>{
			int nTest = (int)resp["result"];
			if (nTest == (int)ENetResult.OK)
			{
				Reset();
			}
			else
			{
				GameData.ShowNotice(nTest);	
			}
		} );
	}
	
	void Reset()
	{
		List<int> mOrders = Singleton<PlayerMissionHelper>.InStance().mOrders;
		
		m_OrderData.Clear();
		
		// Ids with no table entry are dropped and later orders move up. With three slots and ids
		// {5, 99, 7} where 99 is unknown, slots 0 and 1 show 5 and 7 and slot 2 is hidden.
		for ( int i = 0; i < mOrders.Count; i++ )
		{
			MissionOrderTle helper = Singleton<MissionOrderTleHelper>.InStance().FindOrderTle(mOrders[i]);
			
			if( null != helper)
				m_OrderData.Add(helper);
		}
		
		// Orders beyond the number of slots are not shown; unused slots are deactivated.
		for (int i=0; i < m_ElementList.Count; i++) 
		{
			if( i < m_OrderData.Count )
			{
				m_ElementList[i].SetActive(true);
				m_ElementList[i].SendMessage("SetOrderData", m_OrderData[i], SendMessageOptions.DontRequireReceiver);
			}
			else
			{
				m_ElementList[i].SetActive(false);
			}
		}
	}
	
	void Close()
	{
		GameObject baseObj = GameObject.FindWithTag("UI");
		baseObj.GetComponent<Base>().m_OrderWindow.SetActive(false);
		baseObj.GetComponent<Base>().m_AinShop.SetActive(true);
		baseObj.GetComponent<Base>().m_AinShop.SendMessage("Reset", SendMessageOptions.DontRequireReceiver );
		baseObj.GetComponent<Base>().m_AinShop_Scene.SetActive(true);
		baseObj.GetComponent<Base>().m_AinShop_Scene.SendMessage("Reset", SendMessageOptions.DontRequireReceiver );
		
	}
}
