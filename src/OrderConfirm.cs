/*
 * Confirms a chosen attire for an order and submits it. The order and attire id arrive by message,
 * then CommitOrder swaps to the result window and asks the server to finish the order, forwarding
 * the outcome.
 */
using UnityEngine;

public class OrderConfirm :MonoBehaviour
{
	public GameObject m_InfoLabel;
	
	MissionOrderTle m_OrderData = new MissionOrderTle();
	
	int m_nAttireID;
	
	void SetOrderData( MissionOrderTle data )
	{
		m_OrderData = data;
	}
	
	void SetAttireID( int nID )
	{
		m_nAttireID = nID;
		
		AttireTle helper = Singleton<AttireTleHelper>.InStance().FindAttireTle(m_nAttireID);
		
		// An unknown attire id leaves the prompt empty instead of failing.
		if( null == helper )
		{
			m_InfoLabel.GetComponent<UILabel>().text = string.Empty;
		}
		else
		{
			m_InfoLabel.GetComponent<UILabel>().text = string.Format("你确定要选择 {0} 吗？", helper.strName );			
		}
	}
	
	void CommitOrder()
	{
		Base.GetInit().m_OrderConfirm.SetActive(false);
		Base.GetInit().m_ClothingList.SetActive(false);
		
		// The result window is opened and given the order data before the request, so its text
		// stays blank until the reply arrives.
		Base.GetInit().m_OrderResult.SetActive(true);
		Base.GetInit().m_OrderResult.SendMessage("Reset", SendMessageOptions.DontRequireReceiver );
		Base.GetInit().m_OrderResult.SendMessage("SetOrderData", m_OrderData, SendMessageOptions.DontRequireReceiver );
		
		Singleton<PlayerMissionHelper>.InStance().OnAskFinishOrdersMission( m_OrderData.nOrderID, m_nAttireID, ( resp )=>{
			// Non-OK codes show a notice and leave the result window blank. On OK, any positive
			// gold is shown as an item gain, and the order id and flag go to the result window.
			int nTest = (int)resp["result"];
			if (nTest == (int)ENetResult.OK)
			{
				int nID = (int)resp["order"];
				int nResult = (int)resp["flag"];
				
				int nGold = (int)resp["gold"];
				if( nGold > 0 )
				{
					ItemDesc pItem = new ItemDesc();
					pItem.type = (int)ItemType.ITEM_GOLD;
					pItem.FillParam(nGold, 0);
					GameData.ShowItemGet(pItem);
				}
				
				OrderResult info = new OrderResult();
				info.nID = nID;
				info.nResult = nResult;

				GameObject baseObj = GameObject.FindWithTag("UI");
				baseObj.GetComponent<Base>().m_OrderResult.SendMessage("SetOrderResult", info, SendMessageOptions.DontRequireReceiver );
			}
			else
			{
				GameData.ShowNotice(nTest);	
			}
		} );
	}
}
