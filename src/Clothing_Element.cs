/*
 * Shows one row of the depot window: icon, name with owned count, lock state, a pulsing new badge,
 * a price or origin, and a reward sign. SetClothingData fills the row, and SelectOne forwards the
 * row's data to the depot window. SetSelectSign switches between the normal and highlighted
 * backgrounds and marks a matching item as clicked.
 */
using UnityEngine;

public class Clothing_Element : MonoBehaviour
{
	public GameObject m_BG_0;
	public GameObject m_BG_1;
	public GameObject m_IconObj;
	public GameObject m_Prize_Sign;	// 销售奖励图片
	public GameObject m_Label_Name_Num;
	public GameObject m_NewObj;
	public GameObject m_Unlock_Obj;
	public GameObject m_Info_Label;
	public GameObject m_Label_Origin;
	public GameObject m_Gold_Obj;
	public GameObject m_Gem_Obj;
	public GameObject m_Price_Label;

	private UISprite newSpr;
	/// <summary>
	/// Direction of the alpha pulse: -1 fades out and 1 fades in.
	/// </summary>
	private int Tempval = -1;

	private AttireTle m_Data = new AttireTle();

	// Use this for initialization
	void Start()
	{
		newSpr = m_NewObj.GetComponent<UISprite>();
	}

	// Update is called once per frame
	void Update()
	{
		// Alpha moves by the elapsed seconds each frame, so one fade between 1 and 0 takes about a
		// second. The direction flips at either end.
		if (m_NewObj.activeSelf && newSpr)
		{
			newSpr.alpha += Time.deltaTime * Tempval;
			if (newSpr.alpha <= 0.0f)
			{
				Tempval = 1;
			}
			if (newSpr.alpha >= 1.0f)
			{
				Tempval = -1;
			}
		}
	}


	void SetClothingData(AttireTle data)
	{
		m_Data = data;

		// 设置icon
		GameObject gameData = GameObject.FindWithTag("GameData");
		UIAtlas atlas = null;
		string spriteName = string.Empty;
		gameData.GetComponent<GameData>().GetClothingAtlas(m_Data.nItemID, out atlas, out spriteName);
		m_IconObj.GetComponent<UISprite>().atlas = atlas;
		m_IconObj.GetComponent<UISprite>().spriteName = spriteName;

		// 设置名称和拥有数量
		AttireInst attireInst = AttrireDepotHelper.InStance().FindAttireInstByID(m_Data.nItemID);
		// NGUI colour tags give the name one colour and the owned count another.
		m_Label_Name_Num.GetComponent<UILabel>().text = string.Format("{0}{1}{2} {3}{4}{5} {6}件{7}", "[3D2839]", m_Data.strName, "[-]", "[FF6D3B]", attireInst.nNum, "[-]", "[3D2839]", "[-]");

		// 检测是否已解锁
		int nMissionPointID = GameData.MissionID_To_MissionPointID(m_Data.nMissionAcitve);
		// The item counts as unlocked when its mission's point ID is at most the player's highest
		// active point.
		if (nMissionPointID <= PlayerHelper.InStance().nMaxActivePoint)
		{
			// 已解锁
			m_Unlock_Obj.SetActive(false);
			m_Info_Label.GetComponent<UILabel>().text = string.Empty;

			// The badge needs all three: the item is unlocked, not yet clicked, and has nNewFlag
			// equal to 1.
			if (!attireInst.isClick)
			{
				if (1 == attireInst.nNewFlag)
				{
					m_NewObj.SetActive(true);
				}
				else
				{
					m_NewObj.SetActive(false);
				}
			}
			else
			{
				m_NewObj.SetActive(false);
			}
		}
		else
		{
			// 未解锁
			m_Unlock_Obj.SetActive(true);
			// The locked text shows nMissionAcitve itself, not the converted point ID.
			m_Info_Label.GetComponent<UILabel>().text = string.Format("到达第{0}关之后解锁", m_Data.nMissionAcitve);
			m_NewObj.SetActive(false);
		}

		// 设置售价
		if (1 == m_Data.nCanSale)
		{
			// 可以买
			m_Label_Origin.GetComponent<UILabel>().text = string.Empty;

			// Only the gold and gem money types switch the currency icons.
			if ((int)EAttireAchieveMoney.EAAM_TYPE_GOLD == m_Data.nDBuyMoneyType)
			{
				m_Gold_Obj.SetActive(true);
				m_Gem_Obj.SetActive(false);
			}
			else if ((int)EAttireAchieveMoney.EAAM_TYPE_GEM == m_Data.nDBuyMoneyType)
			{
				m_Gold_Obj.SetActive(false);
				m_Gem_Obj.SetActive(true);
			}

			m_Price_Label.GetComponent<UILabel>().text = string.Format("{0}", m_Data.nDbuyPrice);
		}
		else
		{
			// 不能买
			m_Gold_Obj.SetActive(false);
			m_Gem_Obj.SetActive(false);
			m_Price_Label.GetComponent<UILabel>().text = string.Empty;

			// Items that cannot be bought show their origin instead, with fallback text for
			// unknown origins.
			switch ((EGameClothOrigin)m_Data.nOrigin)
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

		// 显示或隐藏奖励图片
		switch ((EAttireAchieveRw)m_Data.nAchieveRwType)
		{
			// The sign appears only for the money, gem and POWERMAX reward types.
			case EAttireAchieveRw.EAAR_TYPE_MONEY:
			case EAttireAchieveRw.EAAR_TYPE_GEM:
			case EAttireAchieveRw.EAAR_TYPE_POWERMAX:
				{
					m_Prize_Sign.SetActive(true);
				}
				break;
			default:
				{
					m_Prize_Sign.SetActive(false);
				}
				break;
		}

		// Rows start unselected until SetSelectSign switches the backgrounds.
		m_BG_0.SetActive(true);
		m_BG_1.SetActive(false);
	}

	void SelectOne()
	{
		GameObject ui = GameObject.FindWithTag("UI");
		ui.GetComponent<Base>().m_DepotWindow.SendMessage("SelectOne", m_Data, SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>
	/// On a matching item ID the row is highlighted. If the badge object exists, the badge is
	/// hidden, the item is marked clicked in the depot, and the depot window refreshes its new-item
	/// markers. Any other ID restores the normal background.
	/// </summary>
	void SetSelectSign(int nID)
	{
		if (nID == m_Data.nItemID)
		{
			m_BG_0.SetActive(false);
			m_BG_1.SetActive(true);

			// 选中时，处理下 服装new标志
			if (m_NewObj)
			{
				m_NewObj.SetActive(false);

				// 设置衣物已点击
				AttrireDepotHelper.InStance().SetClickState(m_Data.nItemID, true);

				GameObject ui = GameObject.FindWithTag("UI");
				ui.GetComponent<Base>().m_DepotWindow.SendMessage("RefreshCurPartNewItem", SendMessageOptions.DontRequireReceiver);
			}
		}
		else
		{
			m_BG_0.SetActive(true);
			m_BG_1.SetActive(false);
		}
	}
}
