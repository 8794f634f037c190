/*
 * Shows one of three groups of quick-purchase offers (gold, gem, power) and carries out a purchase
 * by index. Reset is reached through SendMessage with an EUI_Type. It shows one group, hides the
 * other two, and sends SetElement to each shown element so that element fills its own labels. Buy
 * maps a button index to a fixed amount and gem cost for BuyGold or BuyPower, or to
 * ShareManager.Pay_360 for indexes 3–5. The gem-priced paths check the local balance first and
 * switch to the gem group when it is short; otherwise they post to the server and copy the
 * returned totals into PlayerHelper.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

public class QuickBuyWindow : MonoBehaviour {

	public GameObject m_Label_Info;
	public GameObject m_Label_Title;
	public GameObject m_Label_Close;

	/// <summary>
	/// Group chosen by the last Reset call; it holds the gold value until Reset first runs.
	/// </summary>
	private EUI_Type m_eType = EUI_Type.QuickBuy_Gold;

    // 元素模块对象
	public List<GameObject> m_Element_Gold = new List<GameObject>();
	public List<GameObject> m_Element_Gem = new List<GameObject>();
	public List<GameObject> m_Element_Power = new List<GameObject>();


	void Start () 
	{
		m_Label_Title.GetComponent<UILabel>().text = "快捷购买";
		m_Label_Close.GetComponent<UILabel>().text = "关闭";
	}

	/// <summary>
	/// Private, yet reachable through SendMessage, which Unity resolves by method name regardless
	/// of access. An element lacking SetElement is still shown but left unfilled, since
	/// DontRequireReceiver suppresses the error. An EUI_Type outside the three cases is stored but
	/// changes nothing on screen.
	/// </summary>
	private void Reset(EUI_Type eType)
	{
		m_eType = eType;

		switch( m_eType )
		{	
		case EUI_Type.QuickBuy_Gold:
			    
			   for(int ii=0; ii < m_Element_Gold.Count; ++ii)
			   {
				   m_Element_Gold[ii].SetActive(true);
				   m_Element_Gold[ii].SendMessage("SetElement",SendMessageOptions.DontRequireReceiver);
			   }
			
			   for(int ii=0; ii < m_Element_Gem.Count; ++ii)
			   {
				   m_Element_Gem[ii].SetActive(false);
			   }


			   for(int ii=0; ii < m_Element_Power.Count; ++ii)
			   {
				   m_Element_Power[ii].SetActive(false);
			   }

			   m_Label_Info.GetComponent<UILabel>().text = string.Empty;

			break;

		case EUI_Type.QuickBuy_Gem:
			
			for(int ii=0; ii < m_Element_Gold.Count; ++ii)
			{
				m_Element_Gold[ii].SetActive(false);
			}
			
			for(int ii=0; ii < m_Element_Gem.Count; ++ii)
			{
                m_Element_Gem[ii].SetActive(true);
                m_Element_Gem[ii].SendMessage("SetElement", SendMessageOptions.DontRequireReceiver);

			}

			for(int ii=0; ii < m_Element_Power.Count; ++ii)
			{
				m_Element_Power[ii].SetActive(false);
			}


			m_Label_Info.GetComponent<UILabel>().text = string.Empty;
			
			break;
		
		case EUI_Type.QuickBuy_Power:
			
			for(int ii=0; ii < m_Element_Gold.Count; ++ii)
			{
				m_Element_Gold[ii].SetActive(false);
			}
			
			for(int ii=0; ii < m_Element_Gem.Count; ++ii)
			{
				m_Element_Gem[ii].SetActive(false);
			}

			for(int ii=0; ii < m_Element_Power.Count; ++ii)
			{
                m_Element_Power[ii].SetActive(true);
                m_Element_Power[ii].SendMessage("SetElement", SendMessageOptions.DontRequireReceiver);

			}

			// Only the power view has a hint; the other cases clear the label so a hint from an
			// earlier power view does not linger.
			m_Label_Info.GetComponent<UILabel>().text = "可以通过售卖带有“销售奖励”提示的服装增长体力上限哦。";
			
			break;
		}
	}

	// 购买金币
	private void BuyGold(int nNum,int nCost)
	{
		// Spends nCost gems for nNum gold. The balance check is local, so a short balance never
		// reaches the server. On success the new gem and gold totals come from the response and
		// replace the local ones; they are not computed here.
		GameObject ui = GameObject.FindWithTag("UI");


		// 先判断是否有足够的宝石
		if(Singleton<PlayerHelper>.InStance().GetGem() < nCost)
		{
			// Cycling the window object off and on fires OnDisable and OnEnable on its components;
			// Reset then switches it to the gem offers.
			ui.GetComponent<Base>().m_QuickBuyWindow.SetActive(false);
			ui.GetComponent<Base>().m_QuickBuyWindow.SetActive(true);
			ui.GetComponent<Base>().m_QuickBuyWindow.SendMessage("Reset",EUI_Type.QuickBuy_Gem,SendMessageOptions.DontRequireReceiver);
		}
		else
		{

			CSAskPurchaseForGold askBuy = new CSAskPurchaseForGold();
			askBuy.uid = Singleton<PlayerHelper>.InStance().mUID;
			askBuy.gold = nNum;

			// 购买金币
			Singleton<UnityHttpHelper>.InStance().Post(askBuy, 5000, (JsonData resp)=>{
				int result = (int)resp["result"];
				Debug.Log("购买金币"+result);
				
				if(result == 2)
				{
					// 购买成功，更新宝石和金币
					int gem = (int)resp["gems"];
					int gold = (int)resp["gold"];
					Singleton<PlayerHelper>.InStance().SetGem(gem);
					Singleton<PlayerHelper>.InStance().SetMoney(gold);

					ItemDesc info = new ItemDesc();
					info.type = 1;
					info.FillParam(nNum,0);
					GameData.ShowItemGet(info);

				}
                else
                {
                    GameData.ShowNotice(result);
                }
			});
		}

	}

	/// <summary>
	/// Same flow as BuyGold, but for power: success stores the server's gem and power totals and
	/// shows a type 16 popup with the purchased amount.
	/// </summary>
	private void BuyPower(int nNum,int nCost)
	{
		GameObject ui = GameObject.FindWithTag("UI");
		
		
		// 先判断是否有足够的宝石
		if(Singleton<PlayerHelper>.InStance().GetGem() < nCost)
		{
			ui.GetComponent<Base>().m_QuickBuyWindow.SetActive(false);
			ui.GetComponent<Base>().m_QuickBuyWindow.SetActive(true);
			ui.GetComponent<Base>().m_QuickBuyWindow.SendMessage("Reset",EUI_Type.QuickBuy_Gem,SendMessageOptions.DontRequireReceiver);
		}
		else
		{
			
			CSAskPurchaseForPower askBuy = new CSAskPurchaseForPower();
			askBuy.uid = Singleton<PlayerHelper>.InStance().mUID;
			askBuy.power = nNum;
			
			Singleton<UnityHttpHelper>.InStance().Post(askBuy, 5000, (JsonData resp)=>{
				int result = (int)resp["result"];
				Debug.Log("购买体力"+result);
				
				if(result == 2)
				{
					// 购买成功，更新宝石和体力
					int gem = (int)resp["gems"];
					int power = (int)resp["power"];
					Singleton<PlayerHelper>.InStance().SetGem(gem);
					Singleton<PlayerHelper>.InStance().SetPower(power);

					
					ItemDesc info = new ItemDesc();
					info.type = 16;
					info.FillParam(nNum,0);
					GameData.ShowItemGet(info);

				}
                else
                {
                    GameData.ShowNotice(result);
                }
				
			});
		}
	}

	/// <summary>
	/// Index numbers must line up with QuickBuy_Buy.m_nIndex and with what QuickBuy_Element shows
	/// for the same index. For example, index 1 spends 50 gems for 16000 gold, matching element 1's
	/// labels. Unknown indexes do nothing.
	/// </summary>
	private void Buy(int nIndex)
	{
		GameObject ui = GameObject.FindWithTag("UI");


		switch( nIndex )
		{
			
		case 0:
			// 购买金币
			BuyGold(3200,10);
			break;
		case 1:
			BuyGold(16000,50);
			break;
		case 2:
			BuyGold(33500,100);
			break;
		// Indexes 3–5 skip the local gem check and hand their three arguments straight to
		// ShareManager.Pay_360.
		case 3:

			// 购买宝石
			ShareManager.GetInit().Pay_360(100,0,10);

			break;
		case 4:

			// 购买宝石
			ShareManager.GetInit().Pay_360(500,0,50);

			break;
		case 5:
			
			// 购买宝石
			ShareManager.GetInit().Pay_360(1000,0,110);
			
			break;
		case 6:
			
			// 购买体力
			BuyPower(10,1);
			
			break;
		case 7:
			
			// 购买体力
			BuyPower(20,2);
			
			break;
		case 8:
			
			// 购买体力
			BuyPower(30,3);
			
			break;
		default:
			
			break;
			
		}
		
		
	}
}
