/*
 * Shows one row of the change-clothing screen: icon, level icon, new badge, reward sign, name, and
 * a worn marker checked every frame. A click wears or removes the item on the girl object, and a
 * press reports the item ID to the change-clothing window. Both arrive through
 * Clothing_Element_Change_Event. The name and reward sign come from a new table lookup by item ID
 * rather than from the passed data.
 */
using UnityEngine;
using System.Collections.Generic;

public class Clothing_Element_Change : MonoBehaviour {

	public GameObject m_Index_Label;
	public GameObject m_IconObj;
	public GameObject m_Using;
	public List<GameObject> m_Lv_List = new List<GameObject>();
	public GameObject m_New_Flag;
	public GameObject m_Prize_Sign;
	public GameObject m_Label_Name;

	private UISprite newSpr;
	private AttireTle m_Data = new AttireTle();

	private int Tempval = -1;
	

	// Use this for initialization
	void Start () {
		newSpr = m_New_Flag.GetComponent<UISprite>();
	}
	
	// Update is called once per frame
	void Update () {

		// 刷新穿戴显示
		RefreshUsingFlag();

		if (m_New_Flag.activeSelf && newSpr)
		{
			// Same one-second alpha pulse as Clothing_Element.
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

		// 设置物品等级icon
		for (int i = 0; i < m_Lv_List.Count; i++)
		{
			// Level icons are 1-based: nLv 2 shows only index 1, and a level of 0 or above the
			// list size shows none.
			if ((i + 1) == m_Data.nLv)
			{
				m_Lv_List[i].SetActive(true);
			}
			else
			{
				m_Lv_List[i].SetActive(false);
			}
		}

		// 显示new标志
		AttireInst attireInst = AttrireDepotHelper.InStance().FindAttireInstByID(m_Data.nItemID);
		// The badge requires both nActiveFlag and nNewFlag to equal 1.
		if (1 == attireInst.nActiveFlag && 1 == attireInst.nNewFlag)
		{
			m_New_Flag.SetActive(true);
		}
		else
		{
			m_New_Flag.SetActive(false);
		}

		// 显示销售奖励图片
		AttireTle attireTle = AttireTleHelper.InStance().FindAttireTle(m_Data.nItemID);
		// When the table has no entry for this ID, the sign is hidden and the name is blank.
		if (attireTle == null)
		{
			m_Prize_Sign.SetActive(false);
		}
		else
		{
			switch ((EAttireAchieveRw)attireTle.nAchieveRwType)
			{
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
		}

		// 显示物品名称
		if (attireTle == null)
		{
			m_Label_Name.GetComponent<UILabel>().text = string.Empty;
		}
		else
		{
			m_Label_Name.GetComponent<UILabel>().text = attireTle.strName;
		}
	}

	void RefreshUsingFlag()
	{
		// The part is the item ID divided by 1000 with integer division, so 3025 gives part 3. The
		// item counts as worn when GetAvtInfo for that part returns this exact ID.
		AttireTle.EAvtPart part = (AttireTle.EAvtPart)(m_Data.nItemID / 1000);
		int ret = GameData.GetAvtInfo(part);

		if (ret == m_Data.nItemID)
		{
			m_Using.SetActive(true);
		}
		else
		{
			m_Using.SetActive(false);
		}
	}

	/// <summary>
	/// Ignored while the ChangeClothing detail panel is open. Otherwise a worn item is taken off
	/// and an unworn one is put on. Active items have their new flag cleared, and the score is
	/// shown after every accepted click.
	/// </summary>
	void SelectOne()
	{
		// 【搭配-替换&使用】界面在没有使用完【评价】面板，合计总分面板没有消失不允许点击替换或使用衣物
		if( Base.GetInit().m_ChangeClothing.GetComponent<ChangeClothing>().m_Detail_UI.activeSelf == true )
		{
			return;
		}

		AttireTle.EAvtPart part = (AttireTle.EAvtPart)(m_Data.nItemID / 1000);
		int nDressID = GameData.GetAvtInfo(part);

		GameObject ui = GameObject.FindWithTag("UI");

		if (nDressID == m_Data.nItemID)
		{
			// 穿着衣服，点击时，是脱下
			ui.GetComponent<Base>().m_Girl.SendMessage("DebusClothing", m_Data.nItemID, SendMessageOptions.DontRequireReceiver);
		}
		else
		{
			// 没穿，点击是穿上
			ui.GetComponent<Base>().m_Girl.SendMessage("ChangeClothing", m_Data.nItemID, SendMessageOptions.DontRequireReceiver);
		}

		// 选中这个物品，清掉他的new图片
		AttireInst attireInst = AttrireDepotHelper.InStance().FindAttireInstByID(m_Data.nItemID);
		if (1 == attireInst.nActiveFlag)
		{
			AttrireDepotHelper.InStance().ClearAttireNewFlag(m_Data.nItemID);

			m_New_Flag.SetActive(false);

			ui.GetComponent<Base>().m_ChangeClothing.SendMessage("RefreshCurPartNewItem", SendMessageOptions.DontRequireReceiver);
		}

		ui.GetComponent<Base>().m_ChangeClothing.SendMessage("ShowScore", SendMessageOptions.DontRequireReceiver);
	}

	void PressOne()
	{
		GameObject ui = GameObject.FindWithTag("UI");
		ui.GetComponent<Base>().m_ChangeClothing.SendMessage("PressOne", m_Data.nItemID, SendMessageOptions.DontRequireReceiver);
	}

	void SetIndex(int nIndex)
	{
		// Displays the given number as it is.
		m_Index_Label.GetComponent<UILabel>().text = string.Format("{0}", nIndex);
	}
}
