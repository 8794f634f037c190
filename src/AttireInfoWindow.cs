/*
 * Shows the details of one clothing item and starts a purchase or a try-on from them. Reset fills
 * the window from the item table for a given ID and sets local purchase mode. SetNetData switches
 * to buying a listing from another player's shop; it rewrites the price area but leaves the icon,
 * name and description as they were. Buy reads the mode left by whichever of the two ran last and
 * calls LocalBuy or NetBuy, whose server callbacks show the received item or a notice. TryOn
 * builds a one-item outfit and hands it to the shared try-on window.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;


public class AttireInfoWindow :MonoBehaviour
{
	public GameObject m_Label_Title;
	public GameObject m_Label_Tip_0;

	public GameObject m_IconObj;
	public GameObject m_NameLabel;
	public GameObject m_InfoLabel;
	public GameObject m_SalePrizeLabel;
	public GameObject m_GoldObj;
	public GameObject m_GemObj;
	public GameObject m_PriceLabel;
	public GameObject m_Label_Origin;
	public GameObject m_Score_Label;
	public GameObject m_Button_Buy;
	public GameObject m_Button_TryOn;

	public GameObject m_BuyLabel;
	public GameObject m_TryOnLabel;

	public List<GameObject> m_Lv_List = new List<GameObject>();

	/// <summary>
	/// Item table row shown by the window. Reset replaces it, and LocalBuy and TryOn read it, so
	/// Reset has to run before either of them.
	/// </summary>
	private AttireTle m_Data = new AttireTle();

	/// <summary>
	/// Selects which purchase path Buy takes: Reset sets Buy_Local and SetNetData sets Buy_Net.
	/// </summary>
	private EUI_Type m_eType = EUI_Type.Buy_Local;
	/// <summary>
	/// Listing bought in net mode. Its owner uid, slot index, item id and price are passed
	/// unchanged to the server request in NetBuy.
	/// </summary>
	private CSAskBuyOnlineGoods m_BuyInfo = new CSAskBuyOnlineGoods();

	// Use this for initialization
	void Start ()
	{
		m_Label_Title.GetComponent<UILabel>().text = "物品信息";
		m_Label_Tip_0.GetComponent<UILabel>().text = "购买价格：";
		m_BuyLabel.GetComponent<UILabel>().text = "购买";
		m_TryOnLabel.GetComponent<UILabel>().text = "试穿";
	}

	/// <summary>
	/// In this mode the price is shown with the gem icon and a × prefix, so a price of 50 reads
	/// ×50, and the origin label is cleared.
	/// </summary>
	void SetNetData(CSAskBuyOnlineGoods buyInfo)
	{
		m_eType = EUI_Type.Buy_Net;
		m_BuyInfo = buyInfo;

		m_Label_Tip_0.SetActive(true);
		m_GoldObj.SetActive(false);
		m_GemObj.SetActive(true);
		m_PriceLabel.GetComponent<UILabel>().text = string.Format("×{0}",m_BuyInfo.price);
		m_Label_Origin.GetComponent<UILabel>().text = string.Empty;
		// Re-enables the collider, which Reset disables for items that cannot be sold. The button
		// is then made inactive and active again so its components receive OnDisable and OnEnable
		// after the change.
		m_Button_Buy.GetComponent<BoxCollider>().enabled = true;
		m_Button_Buy.SetActive(false);
		m_Button_Buy.SetActive(true);
	}
	
	void Reset(int nID)
	{
		m_eType = EUI_Type.Buy_Local;

		// A missing table row hides the whole window, and every label keeps what the previous item
		// set.
		m_Data = Singleton<AttireTleHelper>.InStance().FindAttireTle(nID);
		if(m_Data == null)
		{
			gameObject.SetActive(false);
			return;
		}

		GameObject src = GameObject.FindWithTag("GameData");
		UIAtlas atlas = null;
		string strSprite = string.Empty;
		// GetClothingAtlas returns both the atlas and the sprite name through out parameters, and
		// the two are applied together to the icon.
		src.GetComponent<GameData>().GetClothingAtlas(nID,out atlas,out strSprite);
		
		m_IconObj.GetComponent<UISprite>().atlas = atlas;
		m_IconObj.GetComponent<UISprite>().spriteName = strSprite;
		
		m_NameLabel.GetComponent<UILabel>().text = m_Data.strName;
		string strInfo = m_Data.strDesc;
		strInfo+="\n";
		// The description gets a second line giving the stage number from nMissionAcitve after
		// which the item unlocks.
		strInfo+=string.Format("到达第{0}关之后解锁",m_Data.nMissionAcitve);
		m_InfoLabel.GetComponent<UILabel>().text = strInfo;

		//可购买物品
		if(m_Data.nCanSale == 1)
		{
			m_Label_Origin.GetComponent<UILabel>().text = string.Empty;
			m_Label_Tip_0.SetActive(true);

			m_Button_Buy.GetComponent<BoxCollider>().enabled = true;

			// Only currency types 1 and 2 switch the coin and gem icons; any other value leaves
			// them as the previous item left them.
			if(m_Data.nDBuyMoneyType == 1)
			{
				m_GoldObj.SetActive(true);
				m_GemObj.SetActive(false);
			}
			else if(m_Data.nDBuyMoneyType == 2)
			{
				m_GoldObj.SetActive(false);
				m_GemObj.SetActive(true);
			}
			m_PriceLabel.GetComponent<UILabel>().text = string.Format("{0}",m_Data.nDbuyPrice);
		}
		else //不可购买物品，显示来源
		{
			m_Label_Tip_0.SetActive(false);
			m_GoldObj.SetActive(false);
			m_GemObj.SetActive(false);
			m_PriceLabel.GetComponent<UILabel>().text = string.Empty;

			// Disabling the collider stops clicks on the buy button for items that are not for
			// sale, while the button stays visible.
			m_Button_Buy.GetComponent<BoxCollider>().enabled = false;

			// nOrigin is cast to EGameClothOrigin, and any value outside the six listed cases
			// shows the "none" origin text.
			switch((EGameClothOrigin)m_Data.nOrigin)
			{
			case EGameClothOrigin.ECLOTH_ORIGIN_MAKER:
				m_Label_Origin.GetComponent<UILabel>().text = "物品来源：制作";
				break;
			case EGameClothOrigin.ECLOTH_ORIGIN_ACTIVITY:
				m_Label_Origin.GetComponent<UILabel>().text = "物品来源：活动";
				break;
			case EGameClothOrigin.ECLOTH_ORIGIN_DEXCHANGE:
				m_Label_Origin.GetComponent<UILabel>().text = "物品来源：兑换";
				break;
			case EGameClothOrigin.ECLOTH_ORIGIN_MAGICROOM:
				m_Label_Origin.GetComponent<UILabel>().text = "物品来源：童话镇";
				break;
			case EGameClothOrigin.ECLOTH_ORIGIN_HEARTARENA:
				m_Label_Origin.GetComponent<UILabel>().text = "物品来源：心跳1v1";
				break;
			case EGameClothOrigin.ECLOTH_ORIGIN_ACHIEVE:
				m_Label_Origin.GetComponent<UILabel>().text = "物品来源：成就";
				break;
			default:
				m_Label_Origin.GetComponent<UILabel>().text = "物品来源：暂无";
				break;
			}
		}

		m_Button_Buy.SetActive(false);
		m_Button_Buy.SetActive(true);

		// The player's owned instance supplies the sales count and the claimed flag (nPrize) for
		// the reward text below.
		AttireInst inst = Singleton<AttrireDepotHelper>.InStance().FindAttireInstByID(m_Data.nItemID);

		//销售奖励
		string strSalePrize = "销售奖励：";
		// For the three reward types, the text is the reward followed by either progress or the
		// claimed marker. For example, a gold reward of 100 with nPrize 0, 3 sold and nAchieve 10
		// reads 100金币,完成度:3/10. Any other type replaces the whole text with the no-reward string.
		switch((EAttireAchieveRw)m_Data.nAchieveRwType)
		{
		case EAttireAchieveRw.EAAR_TYPE_MONEY:
			strSalePrize+=string.Format("{0}金币,",m_Data.nAchieveRwNum);
			if(inst.nPrize == 0)
			{
				strSalePrize+=string.Format("完成度:{0}/{1}",inst.nHasSaledNum,m_Data.nAchieve);
			}
			else
			{
				strSalePrize+="已领取";
			}
			break;
		case EAttireAchieveRw.EAAR_TYPE_GEM:
			strSalePrize+=string.Format("{0}宝石,",m_Data.nAchieveRwNum);
			if(inst.nPrize == 0)
			{
				strSalePrize+=string.Format("完成度:{0}/{1}",inst.nHasSaledNum,m_Data.nAchieve);
			}
			else
			{
				strSalePrize+="已领取";
			}
			break;
		case EAttireAchieveRw.EAAR_TYPE_POWERMAX:
			strSalePrize+=string.Format("体力上限+{0},",m_Data.nAchieveRwNum);
			if(inst.nPrize == 0)
			{
				strSalePrize+=string.Format("完成度:{0}/{1}",inst.nHasSaledNum,m_Data.nAchieve);
			}
			else
			{
				strSalePrize+="已领取";
			}
			break;
		default:
			strSalePrize="销售奖励：无";
			break;
		}	
		m_SalePrizeLabel.GetComponent<UILabel>().text = strSalePrize;

		//显示色阶数
		for(int i = 0;i<m_Lv_List.Count;i++)
		{
			if((uint)(i+1) == m_Data.nLv)
			{
				m_Lv_List[i].SetActive(true);
			}
			else
			{
				m_Lv_List[i].SetActive(false);
			}
		}

		//显示饰品分数
		if(m_Data.nPart>=8)
		{
			m_Score_Label.GetComponent<UILabel>().text = string.Format("饰品分数：{0}",m_Data.nCMark);
		}		
		else
		{
			m_Score_Label.GetComponent<UILabel>().text = string.Empty;
		}
	}
	
	
	void Buy()
	{
		switch(m_eType)
		{
		case EUI_Type.Buy_Local:
			LocalBuy();
			break;
		case EUI_Type.Buy_Net:
			NetBuy();
			break;
		default:
			break;
		}
	}

	void NetBuy()
	{
		// ScaleEnd goes to every component on this window's own object before the request is sent,
		// without waiting for the response.
		SendMessage("ScaleEnd", SendMessageOptions.DontRequireReceiver);

		Singleton<ShopHelper>.InStance().OnAskOnlineBuyItem(m_BuyInfo.owneruid, m_BuyInfo.indx, m_BuyInfo.iid, m_BuyInfo.price,(JsonData resp)=>{
			
			int result = (int)resp["result"];
			int nIndx = (int)resp["indx"];
			int nIID = (int)resp["iid"];
			// Result 2 is the only value treated as a completed purchase; every other value goes
			// to GameData.ShowNotice.
			if(result == 2)
			{
				ItemDesc info  = new ItemDesc();
				info.type = (int)EItemType.EITEM_ATTIRE;
				info.FillParam(nNumID:nIID,nCount:1);
				GameData.ShowItemGet(info);

				// The update carries the response's slot index, with iid and price set to 0. It is
				// sent to the three other-player shop views, none of which is required to have a
				// RefreshData receiver.
				SCAddOnlineSaleResult sale = new SCAddOnlineSaleResult();
				sale.indx = nIndx;
				sale.iid = 0;
				sale.price = 0;
				
				Base.GetInit().m_OtherPlayerShop_UI.SendMessage("RefreshData",sale,SendMessageOptions.DontRequireReceiver);
				Base.GetInit().m_OtherPlayerShop_Scene.SendMessage("RefreshData",sale,SendMessageOptions.DontRequireReceiver);
				Base.GetInit().m_OtherPlayerCounter.SendMessage("RefreshData",sale,SendMessageOptions.DontRequireReceiver);
			}
			else
			{
				GameData.ShowNotice(result);
			}
		});
	}
	
	void LocalBuy()
	{
		GameObject src = GameObject.FindWithTag("UI");
		// The item's unlock mission is converted to a mission point ID so it can be compared with
		// the player's highest active point. A higher value blocks the purchase with a message.
		int nMissionPointID = GameData.MissionID_To_MissionPointID(m_Data.nMissionAcitve);
		
		if(nMissionPointID > (int)Singleton<PlayerHelper>.InStance().nMaxActivePoint)
		{//等级不足
			src.GetComponent<Base>().m_ConfirmWindow.SetActive(true);
			src.GetComponent<Base>().m_ConfirmWindow.SendMessage("Reset","此物品未解锁，不能购买！",SendMessageOptions.DontRequireReceiver);
			return;
		}
		
		// Currency type 1 is checked against money and type 2 against gems. Too little opens the
		// pay tip window with the matching gold or gem type and sends no request. Any other type
		// does nothing past the unlock check.
		if(m_Data.nDBuyMoneyType == 1)
		{
			if(Singleton<PlayerHelper>.InStance().GetMoney() < m_Data.nDbuyPrice)
			{
				src.GetComponent<Base>().m_PayTipWindow.SetActive(true);
				src.GetComponent<Base>().m_PayTipWindow.SendMessage("Reset",EUI_Type.PayTip_Gold,SendMessageOptions.DontRequireReceiver);
			}
			else
			{
				// The callback captures src from above and uses it when the response arrives. On
				// result 2 it shows the item whose ID is in the response's cloth field and
				// refreshes the exchange UI.
				Singleton<AttrireDepotHelper>.InStance().OnAskBuyCloth(m_Data.nItemID,(JsonData resp)=>{
					int result = (int)resp["result"];
					if(result == 2)
					{
						int nClothingID = (int)resp["cloth"];
						ItemDesc info  = new ItemDesc();
						info.type = (int)EItemType.EITEM_ATTIRE;
						info.FillParam(nNumID:nClothingID,nCount:1);
						GameData.ShowItemGet(info);
						
						src.GetComponent<Base>().m_Exchange_UI.SendMessage("RefreshUI",SendMessageOptions.DontRequireReceiver);
					}
					else
					{
						GameData.ShowNotice(result);
					}
				});
			}
		}
		else if(m_Data.nDBuyMoneyType == 2)
		{
			if(Singleton<PlayerHelper>.InStance().GetGem() < m_Data.nDbuyPrice)
			{
				src.GetComponent<Base>().m_PayTipWindow.SetActive(true);
				src.GetComponent<Base>().m_PayTipWindow.SendMessage("Reset",EUI_Type.PayTip_Gem,SendMessageOptions.DontRequireReceiver);
			}
			else
			{
				Singleton<AttrireDepotHelper>.InStance().OnAskBuyCloth(m_Data.nItemID,(JsonData resp)=>{
					int result = (int)resp["result"];
					if(result == 2)
					{
						int nClothingID = (int)resp["cloth"];
						ItemDesc info  = new ItemDesc();
						info.type = (int)EItemType.EITEM_ATTIRE;
						info.FillParam(nNumID:nClothingID,nCount:1);
						GameData.ShowItemGet(info);
						
						src.GetComponent<Base>().m_Exchange_UI.SendMessage("RefreshUI",SendMessageOptions.DontRequireReceiver);
					}
					else
					{
						GameData.ShowNotice(result);
					}
				});
			}
		}
	}
	
	void TryOn()
	{
		//穿戴测试
		GameObject src = GameObject.FindWithTag("UI");
		// The try-on outfit is built from this single item. Eye, mouth and adorn IDs are then
		// copied from the player so the preview keeps the player's own face.
		List<int> tmp = new List<int>();
		tmp.Add(m_Data.nItemID);
		AvtData data = GameData.ConvertToAvtDataFromArray(tmp);
		data.nEye_ID = Singleton<PlayerHelper>.InStance().mEyes;
		data.nMouth_ID = Singleton<PlayerHelper>.InStance().mMouth;
		data.nTattoo_ID = Singleton<PlayerHelper>.InStance().mAdorn;
		
		// The window is activated before the messages are sent. HideAll runs before Reset, and
		// SetAttireID is sent last.
		src.GetComponent<Base>().m_TryOnWindow.SetActive(true);
		src.GetComponent<Base>().m_TryOnWindow.SendMessage("HideAll",SendMessageOptions.DontRequireReceiver);
		src.GetComponent<Base>().m_TryOnWindow.SendMessage("Reset",data,SendMessageOptions.DontRequireReceiver);
		
		src.GetComponent<Base>().m_TryOnWindow.SendMessage("SetAttireID",m_Data.nItemID,SendMessageOptions.DontRequireReceiver);
	}
}
