/*
 * Runs the store screen. MallWindow builds a fixed column of row objects once, then on each Reset
 * records the tab type, fetches store goods the first time, filters them for that tab and hands
 * one good to each row through a SetData message, reporting scroll limits to other components on
 * its own object. MallWindow_Element draws one good and, on SelectOne, checks the player's balance
 * before starting a purchase. MallWindow_Open and MallWindow_Switch enter the screen or change tab
 * by sending Reset with a tab type.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class MallWindow : MonoBehaviour {
	public GameObject m_Title_Label;
	public GameObject ShopObj;
	public GameObject PayObj;

	/// <summary>
	/// Tab buttons indexed by RefreshSelectOn as Mall_Buy 0, Mall_Exchange 1 and Mall_Present 2;
	/// the current tab's collider is turned off.
	/// </summary>
	public List<GameObject>m_SelectOn = new List<GameObject>();
	/// <summary>
	/// Layout values are multiplied by 0.001041667 before use, so m_ftLeft -480 gives x about -0.5,
	/// m_ftTop 546 gives about 0.569 and m_ftVSpace 240 gives a row step of about 0.25.
	/// </summary>
	float m_ftLeft = -480;
	float m_ftTop = 546;
	float m_ftVSpace = 240;

	/// <summary>
	/// Scroll limits sent as SetMinTop and SetMaxTop; m_ftMaxTop is recomputed each time
	/// RefreshElement rebuilds the list.
	/// </summary>
	float m_ftMinTop; 
	float m_ftMaxTop; 
	float m_ftDest_Y; 			//默认滚动的最终位置
	
	public GameObject m_Element_Prefab;
	public GameObject m_PosObj;

	/// <summary>
	/// Rows are created once in Start and RefreshElement never adds more, so at most this many
	/// goods are displayed.
	/// </summary>
	int m_nElementNum = 50;

	int m_nElementNumPerPage = 4;

	List<GameObject> m_ElementList = new List<GameObject>();
	/// <summary>
	/// Set after the first successful store fetch so later Resets reuse mStoreItems without asking
	/// again.
	/// </summary>
	bool m_bGetData = false;

	EUI_Type m_eType = EUI_Type.Mall_Buy;

	// Use this for initialization
	void Start () {

		m_Title_Label.GetComponent<UILabel>().text = "商城";

		float x = m_ftLeft * 0.001041667f;
		float y = m_ftTop * 0.001041667f; 

		float vspace = m_ftVSpace * 0.001041667f; 
		
		m_PosObj.transform.position =new Vector3( (m_ftLeft)*0.001041667f , (m_ftTop)*0.001041667f ,0);
		
		//top
		m_ftMinTop =(m_ftTop)*0.001041667f ; 
		
		// SendMessage on this object reaches every component on it that has SetMinTop; with
		// DontRequireReceiver nothing fails if none does.
		SendMessage("SetMinTop",m_ftMinTop,SendMessageOptions.DontRequireReceiver);
		
		//degault_dest
		m_ftDest_Y = (m_ftTop)* 0.001041667f ;
		SendMessage("SetDest_Y",m_ftDest_Y,SendMessageOptions.DontRequireReceiver);
		
		// Row i gets index i+1, so indices run 1 to 50, and each row sits about 0.25 lower than
		// the last: row 1 at about 0.569, row 2 at about 0.319.
		for(int i=0;i<m_nElementNum;i++)
		{	
			GameObject element = (GameObject)GameObject.Instantiate(m_Element_Prefab,new Vector3(x ,y,0),Quaternion.identity);
		
			element.transform.parent = m_PosObj.transform;
			element.SendMessage("SetIndex",( i+1),SendMessageOptions.DontRequireReceiver);
			y -= vspace;
			m_ElementList.Add( element); 
		}

		// Fills rows from whatever mStoreItems holds at this point; Reset refills them once a
		// fetch succeeds.
		RefreshElement();
	}

	/// <summary>
	/// On the shop page, leaving shows the loading display for 1.3 s and calls ToWorldMap after
	/// 1.25 s; on the pay page it returns to the shop page and refills the rows instead.
	/// </summary>
	void BackEvent()
	{ 
		if(ShopObj.activeSelf)
		{	
			SmallLoading.GetInit().Open(1.3f);
			Invoke("ToWorldMap",1.25f); 
		}
		else
		{ 
			ShopObj.SetActive(true);
			PayObj.SetActive(false);
			RefreshElement();
		}
	}

	
	void PayEvent()
	{ 
		if(!PayObj.activeSelf)
		{ 
			ShopObj.SetActive(false);
			PayObj.SetActive(true);
		}
	}


	/// <summary>
	/// Hides the store, reopens the world map with a Reset message and asks Base to run
	/// ChangeLevel.
	/// </summary>
	void ToWorldMap()
	{   
		Base.GetInit().m_MallWindow.SetActive(false);
		Base.GetInit().m_WorldMapWindow.SetActive(true);
		Base.GetInit().m_WorldMapWindow.SendMessage("Reset",SendMessageOptions.DontRequireReceiver);
		Base.GetInit().SendMessage("ChangeLevel",SendMessageOptions.DontRequireReceiver);
	}
	
	
	/// <summary>
	/// Moves the rows back to the top, resends the scroll limit and destination, sends ResetForce,
	/// then refreshes either after a first fetch or straight away from cached data.
	/// </summary>
	void Reset(EUI_Type eType)
	{
		m_eType = eType; 
		m_PosObj.transform.position =new Vector3( (m_ftLeft)*0.001041667f , (m_ftTop)*0.001041667f ,0);
		
		//top
		m_ftMinTop =(m_ftTop)*0.001041667f ; 
		SendMessage("SetMinTop",m_ftMinTop,SendMessageOptions.DontRequireReceiver);
		
		//degault_dest
		m_ftDest_Y = (m_ftTop)* 0.001041667f ;
		SendMessage("SetDest_Y",m_ftDest_Y,SendMessageOptions.DontRequireReceiver);
		SendMessage("ResetForce",SendMessageOptions.DontRequireReceiver);
		
		// On a failed fetch the flag stays false and the rows keep their previous content, so the
		// next Reset asks again.
		if( m_bGetData==false )
		{
			Singleton<StoreHelper>.InStance().OnAskStoreContent((resp)=>{  
				// A result of 2 is success; any other code goes to GameData.ShowNotice.
				int result = (int)resp["result"];
				if(result == 2 )
				{
					//OK		
					m_bGetData = true;
					RefreshElement();
				}
				else
				{
					GameData.ShowNotice( result);
				}
				return ;
			});	
		}
		else
		{ 		
			RefreshElement();
		}
	}
	
	
	void RefreshElement()
	{
		List<LadiesStoreGoods> shopGoods = new List<LadiesStoreGoods>();

		// Each tab takes goods of one label (Mall_Buy 1, Mall_Exchange 2, Mall_Present 3),
		// currency 4 goods first and then the rest, each group in store order. Store order [A
		// label 1 currency 2, B label 1 currency 4, C label 2 currency 4] gives Mall_Buy [B, A].
		// Any other tab type leaves the list empty.
		switch(m_eType)
		{
			case EUI_Type.Mall_Buy:
				for(int i=0;i< Singleton<StoreHelper>.InStance().mStoreItems.Count;i ++)
				{
					if(Singleton<StoreHelper>.InStance().mStoreItems[i].label != 1)
					continue;

					if(Singleton<StoreHelper>.InStance().mStoreItems[i].currency != 4)
					continue;

					shopGoods.Add(Singleton<StoreHelper>.InStance().mStoreItems[i]);
				}

				for(int i=0;i< Singleton<StoreHelper>.InStance().mStoreItems.Count;i ++)
				{
					if(Singleton<StoreHelper>.InStance().mStoreItems[i].label != 1)
					continue;

					if(Singleton<StoreHelper>.InStance().mStoreItems[i].currency == 4)
					continue;

					shopGoods.Add(Singleton<StoreHelper>.InStance().mStoreItems[i]);
				}
				break;
			case EUI_Type.Mall_Exchange:
				for(int i=0;i< Singleton<StoreHelper>.InStance().mStoreItems.Count;i ++)
				{
					if(Singleton<StoreHelper>.InStance().mStoreItems[i].label != 2)
					continue;

					if(Singleton<StoreHelper>.InStance().mStoreItems[i].currency != 4)
					continue;

					shopGoods.Add(Singleton<StoreHelper>.InStance().mStoreItems[i]);
				}

				for(int i=0;i< Singleton<StoreHelper>.InStance().mStoreItems.Count;i ++)
				{
					if(Singleton<StoreHelper>.InStance().mStoreItems[i].label != 2)
					continue;

					if(Singleton<StoreHelper>.InStance().mStoreItems[i].currency == 4)
					continue;

					shopGoods.Add(Singleton<StoreHelper>.InStance().mStoreItems[i]);
				}
				
				break;
			case EUI_Type.Mall_Present:
				for(int i=0;i< Singleton<StoreHelper>.InStance().mStoreItems.Count;i ++)
				{
					if(Singleton<StoreHelper>.InStance().mStoreItems[i].label != 3)
					continue;

					if(Singleton<StoreHelper>.InStance().mStoreItems[i].currency != 4)
					continue;

					shopGoods.Add(Singleton<StoreHelper>.InStance().mStoreItems[i]);
				}

				for(int i=0;i< Singleton<StoreHelper>.InStance().mStoreItems.Count;i ++)
				{
					if(Singleton<StoreHelper>.InStance().mStoreItems[i].label != 3)
					continue;

					if(Singleton<StoreHelper>.InStance().mStoreItems[i].currency == 4)
					continue;

					shopGoods.Add(Singleton<StoreHelper>.InStance().mStoreItems[i]);
				}
				
				break;
			default:
				break;
		}


		// Scroll range covers goods beyond the first four: 10 goods give m_ftMinTop + 0.25 * 6,
		// about m_ftMinTop + 1.5; with 4 or fewer the result falls below m_ftMinTop and the clamp
		// pins it there.
		m_ftMaxTop = m_ftMinTop + m_ftVSpace*0.001041667f*(shopGoods.Count-m_nElementNumPerPage); 

		if(m_ftMaxTop < m_ftMinTop)
		{
			m_ftMaxTop = m_ftMinTop; 
		}
		SendMessage("SetMaxTop",m_ftMaxTop,SendMessageOptions.DontRequireReceiver); 

		// Row i shows good i; rows past the list end are deactivated, so an empty list hides every
		// row.
		for(int i=0;i<m_ElementList.Count;i++)
		{
			if(i >=  shopGoods.Count)
			{
				m_ElementList[i].SetActive(false); 
			}
			else
			{
				m_ElementList[i].SetActive(true); 
				m_ElementList[i].SendMessage("SetData",shopGoods[i],SendMessageOptions.DontRequireReceiver);
			}
		} 

		RefreshSelectOn();
	}

	void RefreshSelectOn()
	{
		// Any tab type other than the three stays -1, so no button matches and all colliders are
		// enabled.
		int selectIndex = -1;
		switch(m_eType)
		{
		case EUI_Type.Mall_Buy:
			selectIndex = 0;
			break;
		case EUI_Type.Mall_Exchange:
			selectIndex = 1;
			break;
		case EUI_Type.Mall_Present:
			selectIndex = 2;
			break;
		default:
			break;
		}

		for(int i=0;i<m_SelectOn.Count;i++)
		{ 
			if(selectIndex == i)
			{
				// Turning off the current tab's collider stops it receiving clicks through that
				// collider.
				m_SelectOn[i].GetComponent<BoxCollider>().enabled = false;
			}
			else
			{
				m_SelectOn[i].GetComponent<BoxCollider>().enabled = true;
			}

			// Deactivating then reactivating runs OnDisable and OnEnable on the button's
			// components, so they run again with the new collider state.
			m_SelectOn[i].SetActive(false);
			m_SelectOn[i].SetActive(true);
		}
	}

	void OnEnable()
	{
		// Reports entering and leaving the store scene to StatAgent each time the window is shown
		// or hidden.
		StatAgent.EntryScene("Shangcheng");
	}

	void OnDisable()
	{
		StatAgent.QuitScene("Shangcheng");
	}

}

public class MallWindow_Element : MonoBehaviour {
	public GameObject m_Commend_Flag;
	public GameObject m_Icon_Gold;
	public GameObject m_Icon_Power;
	public GameObject m_Icon_Material;
	public GameObject m_Icon_Attire;
	public GameObject m_Icon_Packet;


	public GameObject m_Label_Price;
	public GameObject m_Label_Title;
	public GameObject m_Label_Desc;

	public GameObject m_Label_Buy;
	
	public GameObject m_Price_Money;
	public GameObject m_Price_Gem;
	public GameObject m_Price_Star;
	public GameObject m_Price_RMB;
	
	/// <summary>
	/// Last good passed to SetData; SelectOne reads its price, currency and id.
	/// </summary>
	LadiesStoreGoods m_Data = new LadiesStoreGoods();

	/// <summary>
	/// Clears all icons, then shows one chosen by the type of the good's first item, so items must
	/// hold at least one entry.
	/// </summary>
	void SetData(LadiesStoreGoods data)
	{
		m_Data = data;

		m_Icon_Gold.SetActive(false);
		m_Icon_Power.SetActive(false);
		m_Icon_Material.SetActive(false);
		m_Icon_Attire.SetActive(false);
		m_Icon_Packet.SetActive(false);

		ItemDesc itemDesc = m_Data.items[0];
		switch( (EGameItemType) itemDesc.type)
		{
			case EGameItemType.EITEM_TYPE_MATERIAL:
				int HLex = itemDesc.GetHLex();
				int LLex = itemDesc.GetLLex();			
				m_Icon_Material.SetActive(true);
				m_Icon_Material.GetComponent<UISprite>().atlas = GameData.GetInit().GetMaterialAtlas();
				// The material's HLex value picks the sprite: 12 gives material-12.
				m_Icon_Material.GetComponent<UISprite>().spriteName = string.Format("material-{0}",HLex);
				break;
			case EGameItemType.EITEM_TYPE_MONEY:
				int money =itemDesc.GetHLex();
				m_Icon_Gold.SetActive(true);	
				break;
			case EGameItemType.EITEM_TYPE_POWER:
				int power =itemDesc.GetHLex();
				m_Icon_Power.SetActive(true);
				break;
			case EGameItemType.EITEM_TYPE_ATTIRE:
				int attire_cloth =itemDesc.GetHLex();
				int attire_id =itemDesc.GetLLex();
				GameObject gameData = GameObject.FindWithTag("GameData"); 
				UIAtlas atlas = null;
				string name  = string.Empty; 
				// Clothing atlas and sprite name come from the GameData component on the object
				// tagged GameData, looked up by the attire HLex value.
				gameData.GetComponent<GameData>().GetClothingAtlas(attire_cloth,out atlas,out name); 
				m_Icon_Attire.SetActive(true);
				m_Icon_Attire.GetComponent<UISprite>().atlas = atlas;
				m_Icon_Attire.GetComponent<UISprite>().spriteName = name;
				break;
			default:
				break;
		}
		//礼包类型需要换一个资源名。
		if(m_Data.label == 3)
		{
			// Label 3 goods show the packet icon in place of whatever the item type chose.
			m_Icon_Gold.SetActive(false);
			m_Icon_Power.SetActive(false);
			m_Icon_Material.SetActive(false);
			m_Icon_Attire.SetActive(false);
			m_Icon_Packet.SetActive(true);
		}
		
		// An agio of 0 falls back to the price: agio 0 with price 30 shows 30, agio 25 with price
		// 30 shows 25.
		int finalPrice = m_Data.agio;
		if(finalPrice == 0)
		{
			finalPrice = m_Data.price;
		}
		
		m_Price_Money.SetActive(false);
		m_Price_Gem.SetActive(false);
		m_Price_Star.SetActive(false);
		m_Price_RMB.SetActive(false);
		m_Commend_Flag.SetActive(false);
		// Currencies 1 to 3 each show their own price icon, currency 4 also shows the commend
		// flag, and any other currency shows no icon and empty price text.
		if(m_Data.currency == 1)
		{
			m_Price_Money.SetActive(true);
			m_Label_Price.GetComponent<UILabel>().text = string.Format("{0}",finalPrice);
		}
		else if(m_Data.currency == 2)
		{
			m_Price_Gem.SetActive(true);
			m_Label_Price.GetComponent<UILabel>().text = string.Format("{0}",finalPrice);
		}
		else if(m_Data.currency == 3)
		{
			m_Price_Star.SetActive(true);
			m_Label_Price.GetComponent<UILabel>().text = string.Format("{0}",finalPrice);
		}
		else if(m_Data.currency == 4)
		{
			m_Price_RMB.SetActive(true);
			m_Label_Price.GetComponent<UILabel>().text = string.Format("{0}",finalPrice);
			m_Commend_Flag.SetActive(true);
		}
		else
		{
			m_Label_Price.GetComponent<UILabel>().text = string.Empty;
		}
		
		

		// With a subtitle the title reads Title(Sub); otherwise just the title.
		if(m_Data.subtitle.Length == 0)
		{
			m_Label_Title.GetComponent<UILabel>().text = string.Format("{0}",m_Data.title);
		}
		else
		{
			m_Label_Title.GetComponent<UILabel>().text = string.Format("{0}({1})",m_Data.title,m_Data.subtitle);
		}
		
		m_Label_Desc.GetComponent<UILabel>().text = m_Data.desc;

		// Labels 1 and 3 get the buy text and label 2 the exchange text; other labels keep the
		// previous text.
		if(m_Data.label == 1)
		{
			m_Label_Buy.GetComponent<UILabel>().text ="购买";
		}
		else if(m_Data.label == 2)
		{
			m_Label_Buy.GetComponent<UILabel>().text ="兑换";
		}
		else if(m_Data.label == 3)
		{
			m_Label_Buy.GetComponent<UILabel>().text ="购买";
		}

	}

	/// <summary>
	/// Checks the balance in the good's currency against the same final price SetData shows; only
	/// currencies 1 to 3 with enough balance reach OnAskBuyStoreGoods.
	/// </summary>
	void SelectOne()
	{
		GameObject uiRoot = GameObject.FindWithTag("UI");
		int finalPrice = m_Data.agio;
		if(finalPrice == 0)
		{
			finalPrice = m_Data.price;
		}  

		if(m_Data.currency == 1)
		{
			// Too little money or gems opens the pay tip window with PayTip_Gold or PayTip_Gem and
			// stops.
			if(Singleton<PlayerHelper>.InStance().GetMoney() < finalPrice)
			{
				uiRoot.GetComponent<Base>().m_PayTipWindow.SetActive(true);
				uiRoot.GetComponent<Base>().m_PayTipWindow.SendMessage( "Reset",EUI_Type.PayTip_Gold,SendMessageOptions.DontRequireReceiver);
				return;
			}
		}
		else if(m_Data.currency == 2)
		{
			if(Singleton<PlayerHelper>.InStance().GetGem() < finalPrice)
			{
				uiRoot.GetComponent<Base>().m_PayTipWindow.SetActive(true);
				uiRoot.GetComponent<Base>().m_PayTipWindow.SendMessage("Reset",EUI_Type.PayTip_Gem,SendMessageOptions.DontRequireReceiver);
				return;
			}
		}
		else if(m_Data.currency == 3)
		{ 
			int star = 0;
			// Star balance is the count of the M_STAR material, or 0 when none is held.
			LadiesAsset asset = Singleton<MaterialDepotHelper>.InStance().FindMaterial((int)material.M_STAR);
			if(asset != null)
			{
				star = asset.num;
			}
			if( star < finalPrice)
			{//不足
				uiRoot.GetComponent<Base>().m_ConfirmWindow.SetActive(true);
				uiRoot.GetComponent<Base>().m_ConfirmWindow.SendMessage("Reset","您的星星素材不够啊！",SendMessageOptions.DontRequireReceiver);
				return;
			}
		}
		else if(m_Data.currency == 4)
		{ 
			// Currency 4 calls Pay_360 with the price times 100, so 6 becomes 600, unless flag
			// 8028 is already held, in which case a cue window opens; either way it returns before
			// the store request.
			if(!Singleton<PlayerHelper>.InStance().mLadiesWealFlag.Contains(8028))
			{
				ShareManager.GetInit().Pay_360( finalPrice*100 , m_Data.id,1);
			}
			else
			{
				CueWindow.GetInit().Open("该礼包只可够买一次！",false);
			}
			return;
		}
		else
		{
			return;
		}
		 
		// On result 2 each returned item is rebuilt from its type and param and shown through
		// GameData.ShowItemGet; other results go to GameData.ShowNotice.
		Singleton<StoreHelper>.InStance().OnAskBuyStoreGoods( m_Data.id,(resp)=>{
			int result = (int)resp["result"];
			if(result == 2) //成功
			{
				for(int i=0;i<resp["item"].Count;i++)
				{
					ItemDesc item = new ItemDesc();
					item.type = (int)resp["item"][i]["type"];
					item.param = (int)resp["item"][i]["param"];
					GameData.ShowItemGet(item);
				}
			}
			else
			{
				GameData.ShowNotice(result);
			}
			return ;
		});

	}
}
/// <summary>
/// After the same 1.3 s loading and 1.25 s delay used for leaving, hides the world map, sends
/// DeleteLevel to Base and resets the store on the Mall_Buy tab.
/// </summary>
public class MallWindow_Open : MonoBehaviour {
	void OnClick()
	{ 
		SmallLoading.GetInit().Open(1.3f);
		Invoke("EventFun",1.25f); 
	}

	void EventFun()
	{ 
		Base.GetInit().m_WorldMapWindow.SetActive(false);
		Base.GetInit().SendMessage("DeleteLevel",SendMessageOptions.DontRequireReceiver); 
		Base.GetInit().m_MallWindow.SetActive(true);
		Base.GetInit().m_MallWindow.SendMessage("Reset",EUI_Type.Mall_Buy,SendMessageOptions.DontRequireReceiver);
	}
	
}
/// <summary>
/// Sends its m_eType to the store's Reset, which refilters the rows and updates the tab buttons,
/// fetching only if no fetch has succeeded yet.
/// </summary>
public class MallWindow_Switch : MonoBehaviour {
	public EUI_Type m_eType = EUI_Type.Mall_Buy; 
	void OnClick()
	{  
		Base.GetInit().m_MallWindow.SendMessage("Reset",m_eType,SendMessageOptions.DontRequireReceiver);
	}
	
}
