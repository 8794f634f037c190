/*
 * Drives the player's own shop screen. Each frame it copies ShopHelper's offline-sale slot counts
 * and item IDs into the counter badges and item sprites, then refreshes the sale button label and
 * the stranger-shop cooldown sprite. Reset lays the slot widgets out in rows and hides every
 * selection. The remaining methods are navigation handlers: most hide this window or its scene
 * object and activate another object held on Base, usually sending it a Reset message.
 * GameData.m_ftLastToRandomShopTime is shared state, written by ToStrangerShop and read by
 * RandomShopCD.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using LitJson;

public class AinShopWindow : MonoBehaviour
{
	/// <summary>
	/// Update looks this up by the GameData tag and retries every frame while it is still null; the
	/// per-slot sprite lookup depends on it.
	/// </summary>
	private GameObject m_GameData;

	/// <summary>
	/// Update indexes these lists in step with ShopHelper's arrays, so each list needs at least as
	/// many entries as those arrays.
	/// </summary>
	public List<GameObject> m_NumBG = new List<GameObject>();
	public List<GameObject> m_CounterNum = new List<GameObject>();
	public List<GameObject> m_ItemList = new List<GameObject>();
	/// <summary>
	/// One highlight per slot; SetCounterIndex turns on at most one of them.
	/// </summary>
	public List<GameObject> m_SelectOn = new List<GameObject>();

	public GameObject m_Title_Label;
	public GameObject m_ShopName_Label;
	public GameObject m_Button_Sale;
	public GameObject m_Label_Sale;
	public GameObject m_RandomShopCD_Obj;

	void Start()
	{
		m_ShopName_Label.GetComponent<UILabel>().text = string.Format("{0} 的店铺", Singleton<PlayerHelper>.InStance().mName);
		m_Title_Label.GetComponent<UILabel>().text = "店铺";
	}

	void Update()
	{
		if (null == m_GameData)
		{
			m_GameData = GameObject.FindWithTag("GameData");
		}

		// A count of zero clears the label and hides the badge, so an empty slot shows no number.
		for (int i = 0; i < Singleton<ShopHelper>.InStance().mOffLineSaleItemNum.Length; i++)
		{
			int nTemp = Singleton<ShopHelper>.InStance().mOffLineSaleItemNum[i];
			if (nTemp == 0)
			{
				m_CounterNum[i].GetComponent<UILabel>().text = "";
				m_NumBG[i].SetActive(false);
			}
			else
			{
				m_CounterNum[i].GetComponent<UILabel>().text = string.Format("{0}", nTemp);
				m_NumBG[i].SetActive(true);
			}
		}

		// Every slot's ID is resolved to an atlas and sprite name through GameData, empty slots
		// included.
		for (int i = 0; i < Singleton<ShopHelper>.InStance().mOffLineSaleItemID.Length; i++)
		{
			int nTemp = Singleton<ShopHelper>.InStance().mOffLineSaleItemID[i];

			UIAtlas uiAtlas = null;
			string spriteName = "";

			m_GameData.GetComponent<GameData>().GetClothingAtlas(nTemp, out uiAtlas, out spriteName);

			m_ItemList[i].GetComponent<UISprite>().atlas = uiAtlas;
			m_ItemList[i].GetComponent<UISprite>().spriteName = spriteName;
		}

		SetSaleStatus();
		RandomShopCD();
	}

	void RandomShopCD()
	{
		// Seconds since the last trip to a stranger's shop. The overlay drains over 3 seconds:
		// 0.75 s elapsed gives fillAmount 1 - 0.25 = 0.75, 1.5 s gives 0.5, and after 3 s the
		// overlay is hidden.
		float f = Time.time - GameData.m_ftLastToRandomShopTime;
		if (f > 3f)
		{
			m_RandomShopCD_Obj.SetActive(false);
		}
		else
		{
			m_RandomShopCD_Obj.GetComponent<UISprite>().fillAmount = 1 - f / 3f;
			m_RandomShopCD_Obj.SetActive(true);
		}
	}

	void Reset()
	{
		// Positions are laid out in small units and then scaled by fTemp. With three per line and
		// an offset of 2, the first slot starts at x = -(3 - 1) * 0.5 * 2 = -2, so the slots sit
		// at -2, 0 and 2 before scaling and at about -0.133, 0 and 0.133 after.
		float fTemp = 0.06666667f;
		int nMaxPerLine = 3;
		Vector3 pos = Vector3.zero;
		float fOffset = 2;

		pos = new Vector3(0, -5.5f, 0);
		pos.x -= (nMaxPerLine - 1) * 0.5f * fOffset;
		pos = pos * fTemp;
		// Badges go on the row at y -5.5, about -0.367 after scaling. Only the first three are
		// enabled here, and Update then switches each badge it covers on or off by its count.
		for (int i = 0; i < m_NumBG.Count; i++)
		{
			m_NumBG[i].transform.position = pos;
			pos.x += fOffset * fTemp;

			if (i < nMaxPerLine)
			{
				m_NumBG[i].SetActive(true);
			}
			else
			{
				m_NumBG[i].SetActive(false);
			}
		}

		// Highlights use the same row as the items, y -7.1, so each highlight sits over its item.
		pos = new Vector3(0, -7.1f, 0);
		pos.x -= (nMaxPerLine - 1) * 0.5f * fOffset;
		pos = pos * fTemp;
		for (int i = 0; i < m_SelectOn.Count; i++)
		{
			m_SelectOn[i].transform.position = pos;
			pos.x += fOffset * fTemp;
		}

		pos = new Vector3(0, -7.1f, 0);
		pos.x -= (nMaxPerLine - 1) * 0.5f * fOffset;
		pos = pos * fTemp;
		for (int i = 0; i < m_ItemList.Count; i++)
		{
			m_ItemList[i].transform.position = pos;
			pos.x += fOffset * fTemp;

			if (i < nMaxPerLine)
			{
				m_ItemList[i].SetActive(true);
			}
			else
			{
				m_ItemList[i].SetActive(false);
			}
		}

		// All highlights start hidden until SetCounterIndex picks one.
		for (int i = 0; i < m_SelectOn.Count; i++)
		{
			m_SelectOn[i].SetActive(false);
		}

		// Asks child objects to refresh, and raises no error if none of them handles
		// RefreshNewbie.
		BroadcastMessage("RefreshNewbie", SendMessageOptions.DontRequireReceiver);
	}

	void SetSaleStatus()
	{
		// The counter counts as empty when no slot ID is greater than zero.
		bool bIsHintSale = true;

		for (int i = 0; i < Singleton<ShopHelper>.InStance().mOffLineSaleItemID.Length; i++)
		{
			int nTemp = Singleton<ShopHelper>.InStance().mOffLineSaleItemID[i];

			if (nTemp > 0)
			{
				bIsHintSale = false;
				break;
			}
		}

		if (bIsHintSale)
		{
			m_Label_Sale.GetComponent<UILabel>().text = "设置柜台";
		}
		else
		{
			// While the sale end time is still ahead, the label counts down in whole seconds, with
			// {0:f0} rounding TotalSeconds (12.6 s left shows 13). Once that time is reached, the
			// label offers to collect the earnings.
			if (DateTime.Compare(Singleton<ShopHelper>.InStance().mTimes, DateTime.Now) > 0)
			{
				TimeSpan ts = Singleton<ShopHelper>.InStance().mTimes.Subtract(DateTime.Now);
				m_Label_Sale.GetComponent<UILabel>().text = string.Format("销售中...{0:f0}秒", ts.TotalSeconds);
			}
			else
			{
				m_Label_Sale.GetComponent<UILabel>().text = "领取收益";
			}
		}
	}

	void SetCounter()
	{
		// The cover object is advanced on every call, before either branch runs.
		Base.GetInit().m_Cover_ToAinShop.SendMessage("Cover_Next", SendMessageOptions.DontRequireReceiver);

		bool bIsHintSale = true;

		for (int i = 0; i < Singleton<ShopHelper>.InStance().mOffLineSaleItemID.Length; i++)
		{
			int nTemp = Singleton<ShopHelper>.InStance().mOffLineSaleItemID[i];

			if (nTemp > 0)
			{
				bIsHintSale = false;
				break;
			}
		}

		// An empty counter opens the counter setup, a sale still running does nothing more, and a
		// finished sale asks the server for the offline prize.
		if (bIsHintSale)
		{
			Base.GetInit().m_Counter.SetActive(true);
		}
		else
		{
			if (DateTime.Compare(Singleton<ShopHelper>.InStance().mTimes, DateTime.Now) <= 0)
			{
				Singleton<ShopHelper>.InStance().OnAskOfflinePrize((JsonData resp) =>
				{
					int ret = (int)resp["result"];
					int nStar = (int)resp["param"];

					// On result 2 the returned param is shown as an item of type 1 through
					// FillParam(nStar, 0). The notice for ret is shown whatever the result.
					if (ret == 2)
					{
						ItemDesc itemDesc = new ItemDesc();
						itemDesc.type = 1;
						itemDesc.FillParam(nStar, 0);
						GameData.ShowItemGet(itemDesc);
					}

					GameData.ShowNotice(ret);
				});
			}
		}
	}

	void SetCounterIndex(int nIndex)
	{
		// Selection is exclusive, and an index outside the list leaves every highlight off.
		for (int i = 0; i < m_SelectOn.Count; i++)
		{
			if (nIndex == i)
			{
				m_SelectOn[i].SetActive(true);
			}
			else
			{
				m_SelectOn[i].SetActive(false);
			}
		}
	}

	void ToStrangerShop()
	{
		// The time is stamped before the request, so the cooldown shown by RandomShopCD starts
		// even if the request fails.
		GameData.m_ftLastToRandomShopTime = Time.time;

		CSAskRandomLadyShopInfo cs = new CSAskRandomLadyShopInfo();
		cs.uid = Singleton<PlayerHelper>.InStance().mUID;

		Singleton<UnityHttpHelper>.InStance().Post(cs, 5000, (JsonData resp) =>
		{
			int ret = (int)resp["result"];
			string uid = (string)resp["uid"];
			string name = (string)resp["name"];
			int nFloor = (int)resp["floor"];
			int nCarpet = (int)resp["carpet"];

			Debug.Log(string.Format("去陌生人的店铺 {0} {1} {2} {3} {4}",
				ret, uid, name, nFloor, nCarpet));

			// Any result other than 2 stops here, and this window stays open.
			if (ret != 2)
			{
				Debug.Log("去陌生人的店铺失败，中断");
				return;
			}

			//填充显示数据
			SCLadyShopInfo ladyShopInfo = new SCLadyShopInfo();
			ladyShopInfo.result = ret;
			ladyShopInfo.uid = uid;
			ladyShopInfo.name = name;
			ladyShopInfo.floor = nFloor;
			ladyShopInfo.carpet = nCarpet;

			//柜台数据
			for (int i = 0; i < resp["slots"].Count; i++)
			{
				ladyShopInfo.slots[i] = (int)resp["slots"][i];
			}

			//价格数据
			for (int i = 0; i < resp["price"].Count; i++)
			{
				ladyShopInfo.price[i] = (int)resp["price"][i];
			}

			//本窗口隐藏
			Base.GetInit().m_AinShop.SetActive(false);
			Base.GetInit().m_AinShop_Scene.SetActive(false);

			//去陌生人的模式
			Base.GetInit().m_OtherPlayerShop_UI.SetActive(true);
			// The UI object and the scene object each receive the same ladyShopInfo through Reset.
			Base.GetInit().m_OtherPlayerShop_UI.SendMessage("Reset", ladyShopInfo, SendMessageOptions.DontRequireReceiver);

			Base.GetInit().m_OtherPlayerShop_Scene.SetActive(true);
			Base.GetInit().m_OtherPlayerShop_Scene.SendMessage("Reset", ladyShopInfo, SendMessageOptions.DontRequireReceiver);

			Base.GetInit().m_Cover_SetAttire.SendMessage("Cover_Next", SendMessageOptions.DontRequireReceiver);
		});
	}

	void SetAin_PK_Attire()
	{
		Base.GetInit().m_AinShop.SetActive(false);
		Base.GetInit().m_AinShop_Scene.SetActive(false);

		// An all-zero avatar is shown, with the girl hidden, while the PK changing screen opens.
		// The challenge outfit replaces it only if the server answers with 2.
		AvtData BlankAvtData = new AvtData();
		{
			//头发
			BlankAvtData.nHair_ID = 0;

			//衣服
			BlankAvtData.nCoat_ID = 0;		//外套
			BlankAvtData.nUpDress_ID = 0;	//上衣
			BlankAvtData.nDownDress_ID = 0;	//下装

			BlankAvtData.nOnePieceDress_ID = 0;	//连衣裙

			//鞋子
			BlankAvtData.nStocking_ID = 0;//袜子
			BlankAvtData.nShoes_ID = 0;//鞋子

			//配饰
			BlankAvtData.nDeck_Head_ID = 0;		//发饰ID
			BlankAvtData.nDeck_Ear_ID = 0;			//耳环ID
			BlankAvtData.nDeck_Neck_ID = 0;		//项链ID
			BlankAvtData.nDeck_Hand_ID = 0;		//手饰ID
			BlankAvtData.nDeck_Middle_ID = 0;		//腰饰ID
			BlankAvtData.nDeck_Leg_ID = 0;			//腿饰ID
			BlankAvtData.nDeck_Other_ID = 0;		//特殊饰品ID
			BlankAvtData.nDeck_Bag_ID = 0;			//包包ID

			//面部特征
			BlankAvtData.nEye_ID = 0;
			BlankAvtData.nMouth_ID = 0;
			BlankAvtData.nTattoo_ID = 0;
		}

		Base.GetInit().m_Girl.SetActive(true);
		Base.GetInit().m_Girl.SendMessage("Reset", BlankAvtData, SendMessageOptions.DontRequireReceiver);

		Base.GetInit().m_Girl.SendMessage("Change_BG", 1, SendMessageOptions.DontRequireReceiver);
		Base.GetInit().m_Girl.SendMessage("HideGirl", SendMessageOptions.DontRequireReceiver);

		Base.GetInit().m_ChangeClothing.SetActive(true);
		Base.GetInit().m_ChangeClothing.SendMessage("Reset", EUI_Type.PK, SendMessageOptions.DontRequireReceiver);

		Singleton<ChallengeHelper>.InStance().OnAskLadiesChalleageAvt((JsonData resp) =>
		{
			int ret = (int)resp["result"];

			if (ret == 2)
			{
				// The outfit comes from ChallengeHelper's mChallengeAvts string, not from resp.
				AvtData avtData = GameData.String_To_AvtData(Singleton<ChallengeHelper>.InStance().mChallengeAvts);

				Base.GetInit().m_Girl.SendMessage("HideAll", SendMessageOptions.DontRequireReceiver);
				Base.GetInit().m_Girl.SendMessage("Reset", avtData, SendMessageOptions.DontRequireReceiver);
				Base.GetInit().m_Girl.SendMessage("ShowGirl", SendMessageOptions.DontRequireReceiver);

				// Each clothing and accessory slot is written into GameData's avatar info; the
				// eye, mouth and tattoo IDs are not passed on.
				GameData.ModifyAvtInfo(AttireTle.EAvtPart.HAIRFRONT, avtData.nHair_ID);

				GameData.ModifyAvtInfo(AttireTle.EAvtPart.OVERCOAT, avtData.nCoat_ID);
				GameData.ModifyAvtInfo(AttireTle.EAvtPart.CLOTH, avtData.nUpDress_ID);
				GameData.ModifyAvtInfo(AttireTle.EAvtPart.PANTS, avtData.nDownDress_ID);

				GameData.ModifyAvtInfo(AttireTle.EAvtPart.DRESS, avtData.nOnePieceDress_ID);

				GameData.ModifyAvtInfo(AttireTle.EAvtPart.SOCKS, avtData.nStocking_ID);
				GameData.ModifyAvtInfo(AttireTle.EAvtPart.SHOOES, avtData.nShoes_ID);

				GameData.ModifyAvtInfo(AttireTle.EAvtPart.HEADDRESS, avtData.nDeck_Head_ID);
				GameData.ModifyAvtInfo(AttireTle.EAvtPart.EARRINGS, avtData.nDeck_Ear_ID);
				GameData.ModifyAvtInfo(AttireTle.EAvtPart.NECKLACE, avtData.nDeck_Neck_ID);
				GameData.ModifyAvtInfo(AttireTle.EAvtPart.BRACELET, avtData.nDeck_Hand_ID);
				GameData.ModifyAvtInfo(AttireTle.EAvtPart.WAISTDEC, avtData.nDeck_Middle_ID);
				GameData.ModifyAvtInfo(AttireTle.EAvtPart.ANKLET, avtData.nDeck_Leg_ID);
				GameData.ModifyAvtInfo(AttireTle.EAvtPart.SPECIAL, avtData.nDeck_Other_ID);
				GameData.ModifyAvtInfo(AttireTle.EAvtPart.BAG, avtData.nDeck_Bag_ID);

				Base.GetInit().m_ChangeClothing.SendMessage("ShowScore", SendMessageOptions.DontRequireReceiver);

				Base.GetInit().m_Cover_SetAttire.SendMessage("Cover_Next", SendMessageOptions.DontRequireReceiver);
			}
			else
			{
				GameData.ShowNotice(ret);
			}
		});
	}

	void OpenSaleTarget()
	{
		// Base is reached through the object tagged UI rather than through Base.GetInit(), so that
		// tagged object must carry a Base component.
		GameObject ui = GameObject.FindWithTag("UI");

		ui.GetComponent<Base>().m_SaleTarget.SetActive(true);
		ui.GetComponent<Base>().m_SaleTarget.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);
	}

	void OrderWindow_Open()
	{
		GameObject ui = GameObject.FindWithTag("UI");

		ui.GetComponent<Base>().m_AinShop.SetActive(false);
		ui.GetComponent<Base>().m_AinShop_Scene.SetActive(false);

		ui.GetComponent<Base>().m_OrderWindow.SetActive(true);
		ui.GetComponent<Base>().m_OrderWindow.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);
	}

	void CheckWindow_Open()
	{
		GameObject ui = GameObject.FindWithTag("UI");
		ui.GetComponent<Base>().m_CheckWindow.SetActive(true);
		// Passes true to the check window's Reset and leaves this window active underneath it.
		ui.GetComponent<Base>().m_CheckWindow.SendMessage("Reset", true, SendMessageOptions.DontRequireReceiver);

		ui.GetComponent<Base>().m_Cover_Check.SendMessage("Cover_Next", SendMessageOptions.DontRequireReceiver);
	}

	void Close()
	{
		// The window swap is scheduled 1.25 s into a 1.3 s loading overlay, so it happens just
		// before the overlay ends. Invoke finds EventFun by name, so renaming that method breaks
		// the call.
		SmallLoading.GetInit().Open(1.3f, false, true);
		Invoke("EventFun", 1.25f);
	}

	void EventFun()
	{
		//隐藏主界面
		Base.GetInit().m_AinShop.SetActive(false);
		Base.GetInit().m_AinShop_Scene.SetActive(false);

		//打开世界地图界面
		Base.GetInit().m_WorldMapWindow.SetActive(true);
		Base.GetInit().m_WorldMapWindow.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);
		// ChangeLevel is sent to Base itself, after the world map has been reset.
		Base.GetInit().SendMessage("ChangeLevel", SendMessageOptions.DontRequireReceiver);
	}
}
