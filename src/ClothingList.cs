/*
 * Builds a scrolling list of clothing items for one avatar part and sends the player's pick to
 * whichever screen opened the list. Start creates a fixed pool of row objects once under m_PosObj.
 * Reset then picks the part, and GetData loads, sorts and filters the items, fills the rows and
 * reports the scroll limits. Scroll limits and resets go by SendMessage to other components on
 * this same GameObject. m_nCounterIndex selects the mode: -2, -1 and -3 each lead to their own
 * screens on select and close, any other value adds the pick to the counter, and only mode -2
 * lists items the player does not own.
 */
using UnityEngine;
using System.Collections.Generic;

public class ClothingList : MonoBehaviour
{
	public GameObject m_Title_Label;
	/// <summary>
	/// Tab buttons. RefreshSelectOn maps HAIRFRONT to index 0 through HEADDRESS to index 7, so this
	/// list's order must match that switch.
	/// </summary>
	public List<GameObject> m_SelectOn = new List<GameObject>();
	/// <summary>
	/// Defaults to 0, which takes the owned-only filter in GetData and the counter branch in
	/// SelectOne and ClothingList_Close.
	/// </summary>
	private int m_nCounterIndex;
	private MissionOrderTle m_OrderData = new MissionOrderTle();
	private int m_nCheckIndex;

	private AttireTle.EAvtPart m_Part = AttireTle.EAvtPart.HAIRFRONT;
	private List<AttireTle> m_ClothingData = new List<AttireTle>();

	public GameObject m_Element_Prefab;
	public GameObject m_PosObj;
	private List<GameObject> m_ElementList = new List<GameObject>();
	/// <summary>
	/// Layout values share one unit and are multiplied by 0.001041667 before they reach a
	/// transform. For example, 696 becomes about 0.725 and 228 becomes about 0.2375.
	/// </summary>
	private float m_ftLeft = -500.0f;
	private float m_ftTop = 696;
	private float m_ftVSpace = 228;
	/// <summary>
	/// Rows are created once in Start. GetData only fills this many rows and hides the unused ones.
	/// </summary>
	private int m_nElementNum = 400;
	/// <summary>
	/// Rows that fit without scrolling. Only the m_ftMaxTop calculation uses it.
	/// </summary>
	private int m_nElementNumPerPage = 6;
	private float m_ftMinTop = 0;
	private float m_ftMaxTop = 0;
	private float m_ftDest_Y = 0;

	void Start()
	{
		m_Title_Label.GetComponent<UILabel>().text = "衣物列表";

		float fLeft = m_ftLeft * 0.001041667f;
		float fTop = m_ftTop * 0.001041667f;
		float fVSpace = m_ftVSpace * 0.001041667f;

		// The container starts at the first row's position, so rows placed below it move with it
		// whenever its y changes.
		m_PosObj.transform.position = new Vector3(m_ftLeft * 0.001041667f, m_ftTop * 0.001041667f, 0);

		// 最小top
		m_ftMinTop = m_ftTop * 0.001041667f;
		// SendMessage reaches every component on this GameObject that has a matching method.
		// DontRequireReceiver turns the call into a no-op when there is no such method.
		SendMessage("SetMinTop", m_ftMinTop, SendMessageOptions.DontRequireReceiver);

		// 初始位置
		m_ftDest_Y = m_ftTop * 0.001041667f;
		SendMessage("SetDest_Y", m_ftDest_Y, SendMessageOptions.DontRequireReceiver);

		// Each row sits one fVSpace below the last: row 0 at y≈0.725, row 1 at ≈0.4875, row 2 at
		// ≈0.25.
		for (int i = 0; i < m_nElementNum; ++i)
		{
			GameObject elementObj = (GameObject)Instantiate(m_Element_Prefab, new Vector3(fLeft, fTop, 0), Quaternion.identity);
			// Parenting keeps the world position given to Instantiate and makes the row follow
			// m_PosObj.
			elementObj.transform.parent = m_PosObj.transform;

			fTop -= fVSpace;

			m_ElementList.Add(elementObj);
		}

		Reset(m_Part);
	}

	/// <summary>
	/// Reloads the list. It is also reached by SendMessage from ClothingListSwitch. AVTMAX keeps
	/// the current part, so a caller can refresh without knowing the part. ResetForce goes out only
	/// after GetData has already sent the new SetMaxTop.
	/// </summary>
	void Reset(AttireTle.EAvtPart part)
	{
		if (AttireTle.EAvtPart.AVTMAX == part)
		{
			// 不设置
		}
		else
		{
			m_Part = part;
		}

		GetData();
		SendMessage("ResetForce", SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>
	/// Rebuilds m_ClothingData from the table helper and pushes it to the rows. HEADDRESS acts as a
	/// group and gathers headdress, earrings, necklace, bracelet, waist decoration, anklet, special
	/// and bag items in that order. Any other part loads only itself. Null entries in a returned
	/// array are skipped.
	/// </summary>
	void GetData()
	{
		m_ClothingData.Clear();

		if (AttireTle.EAvtPart.HEADDRESS == m_Part)
		{
			// 头饰
			AttireTle[] pDatasFind;
			pDatasFind = AttireTleHelper.InStance().FindAttireTleLt(AttireTle.EAvtPart.HEADDRESS);

			for (int i = 0; i < pDatasFind.Length; i++)
			{

				if (pDatasFind[i] != null)
				{
					m_ClothingData.Add(pDatasFind[i]);
				}
			}

			pDatasFind = AttireTleHelper.InStance().FindAttireTleLt(AttireTle.EAvtPart.EARRINGS);

			for (int i = 0; i < pDatasFind.Length; i++)
			{

				if (pDatasFind[i] != null)
				{
					m_ClothingData.Add(pDatasFind[i]);
				}
			}

			pDatasFind = AttireTleHelper.InStance().FindAttireTleLt(AttireTle.EAvtPart.NECKLACE);

			for (int i = 0; i < pDatasFind.Length; i++)
			{

				if (pDatasFind[i] != null)
				{
					m_ClothingData.Add(pDatasFind[i]);
				}
			}

			pDatasFind = AttireTleHelper.InStance().FindAttireTleLt(AttireTle.EAvtPart.BRACELET);

			for (int i = 0; i < pDatasFind.Length; i++)
			{

				if (pDatasFind[i] != null)
				{
					m_ClothingData.Add(pDatasFind[i]);
				}
			}

			pDatasFind = AttireTleHelper.InStance().FindAttireTleLt(AttireTle.EAvtPart.WAISTDEC);

			for (int i = 0; i < pDatasFind.Length; i++)
			{

				if (pDatasFind[i] != null)
				{
					m_ClothingData.Add(pDatasFind[i]);
				}
			}

			pDatasFind = AttireTleHelper.InStance().FindAttireTleLt(AttireTle.EAvtPart.ANKLET);

			for (int i = 0; i < pDatasFind.Length; i++)
			{

				if (pDatasFind[i] != null)
				{
					m_ClothingData.Add(pDatasFind[i]);
				}
			}

			pDatasFind = AttireTleHelper.InStance().FindAttireTleLt(AttireTle.EAvtPart.SPECIAL);

			for (int i = 0; i < pDatasFind.Length; i++)
			{

				if (pDatasFind[i] != null)
				{
					m_ClothingData.Add(pDatasFind[i]);
				}
			}

			pDatasFind = AttireTleHelper.InStance().FindAttireTleLt(AttireTle.EAvtPart.BAG);

			for (int i = 0; i < pDatasFind.Length; i++)
			{

				if (pDatasFind[i] != null)
				{
					m_ClothingData.Add(pDatasFind[i]);
				}
			}
		}
		else
		{
			AttireTle[] pDatasFind;
			pDatasFind = AttireTleHelper.InStance().FindAttireTleLt(m_Part);

			for (int i = 0; i < pDatasFind.Length; i++)
			{

				if (pDatasFind[i] != null)
				{
					m_ClothingData.Add(pDatasFind[i]);
				}
			}
		}

		// In-place exchange sort, ascending by nMissionAcitve, and not stable. For each i, any
		// later entry with a smaller value is swapped into slot i, so 5,2,9,1 becomes 1,2,5,9.
		for (int i = 0; i < m_ClothingData.Count; i++)
		{
			for (int j = i; j < m_ClothingData.Count; j++)
			{
				if (m_ClothingData[i].nMissionAcitve > m_ClothingData[j].nMissionAcitve)
				{
					AttireTle temp = m_ClothingData[i];
					m_ClothingData[i] = m_ClothingData[j];
					m_ClothingData[j] = temp;
				}
			}
		}

		List<AttireTle> clothingData = new List<AttireTle>();

		// Mode -2 keeps every item. Every other mode keeps only items whose depot nNum is above
		// zero. The filter runs after sorting, so the sorted order survives.
		if (m_nCounterIndex == -2)
		{
			// 童话镇扣取道具
			for (int i = 0; i < m_ClothingData.Count; i++)
			{
				clothingData.Add(m_ClothingData[i]);
			}
		}
		else
		{
			for (int i = 0; i < m_ClothingData.Count; i++)
			{
				AttireInst attireInst = AttrireDepotHelper.InStance().FindAttireInstByID(m_ClothingData[i].nItemID);
				if (attireInst.nNum > 0)
				{
					clothingData.Add(m_ClothingData[i]);
				}
			}
		}

		m_ClothingData.Clear();
		m_ClothingData = clothingData;

		// 刷新列表内容
		for (int i = 0; i < m_ElementList.Count; i++)
		{
			// Row i shows item i. Rows past the item count are hidden, and items beyond the row
			// count get no row.
			if (i >= m_ClothingData.Count)
			{
				m_ElementList[i].SetActive(false);
			}
			else
			{
				m_ElementList[i].SetActive(true);
				m_ElementList[i].SendMessage("SetClothingData", m_ClothingData[i], SendMessageOptions.DontRequireReceiver);
			}
		}

		// 计算最大top
		m_ftMaxTop = m_ftMinTop + m_ftVSpace * 0.001041667f * (m_ClothingData.Count - m_nElementNumPerPage);
		if (m_ftMaxTop < m_ftMinTop)
		{
			m_ftMaxTop = m_ftMinTop;
		}
		SendMessage("SetMaxTop", m_ftMaxTop, SendMessageOptions.DontRequireReceiver);

		// 刷新高亮
		RefreshSelectOn();
	}
	/// <summary>
	/// Marks the tab for m_Part by disabling its collider so it cannot be clicked again, and
	/// re-enables every other tab. Parts without a case give -1, so every tab stays clickable.
	/// </summary>
	void RefreshSelectOn()
	{
		int attireIndex = -1;
		switch (m_Part)
		{
			case AttireTle.EAvtPart.HAIRFRONT:
				attireIndex = 0;
				break;
			case AttireTle.EAvtPart.DRESS:
				attireIndex = 1;
				break;
			case AttireTle.EAvtPart.OVERCOAT:
				attireIndex = 2;
				break;
			case AttireTle.EAvtPart.CLOTH:
				attireIndex = 3;
				break;
			case AttireTle.EAvtPart.PANTS:
				attireIndex = 4;
				break;
			case AttireTle.EAvtPart.SOCKS:
				attireIndex = 5;
				break;
			case AttireTle.EAvtPart.SHOOES:
				attireIndex = 6;
				break;
			case AttireTle.EAvtPart.HEADDRESS:
				attireIndex = 7;
				break;
			default:
				break;
		}

		for (int i = 0; i < m_SelectOn.Count; i++)
		{
			if (attireIndex == i)
			{
				// 选中的这个按钮要屏蔽事件
				m_SelectOn[i].GetComponent<BoxCollider>().enabled = false;
			}
			else
			{
				// 恢复事件
				m_SelectOn[i].GetComponent<BoxCollider>().enabled = true;
			}

			// Turning the tab off and on makes Unity run its OnDisable and OnEnable callbacks.
			m_SelectOn[i].SetActive(false);
			m_SelectOn[i].SetActive(true);
		}
	}

	/// <summary>
	/// Call this before Reset, because GetData reads the mode while filtering.
	/// </summary>
	void SetCounterIndex(int nIndex)
	{
		m_nCounterIndex = nIndex;
	}

	/// <summary>
	/// Stored here and handed to the order confirm window, but only in mode -1.
	/// </summary>
	void SetOrderData(MissionOrderTle data)
	{
		m_OrderData = data;
	}

	/// <summary>
	/// Forwarded to the check confirm window, but only in mode -3.
	/// </summary>
	void SetCheckIndex(int nIndex)
	{
		m_nCheckIndex = nIndex;
	}

	/// <summary>
	/// Receives the row's data from Clothing_Element_List.SelectOne. Each mode opens its next
	/// screen through the Base component on the UI-tagged object.
	/// </summary>
	void SelectOne(AttireTle data)
	{
		AttireInst attireInst = AttrireDepotHelper.InStance().FindAttireInstByID(data.nItemID);

		GameObject ui = GameObject.FindWithTag("UI");
		if (m_nCounterIndex == -2)
		{
			// 切换到童话镇魔法屋界面
			ui.GetComponent<Base>().m_ClothingList.SetActive(false);
			ui.GetComponent<Base>().m_AttireMagicScene.SetActive(true);
			ui.GetComponent<Base>().m_AttireMagicWindow.SetActive(true);

			ui.GetComponent<Base>().m_AttireMagicWindow.SendMessage("SetSrcClothingID", data.nItemID, SendMessageOptions.DontRequireReceiver);
			ui.GetComponent<Base>().m_Cover_AttireMagic.SendMessage("Cover_Next", SendMessageOptions.DontRequireReceiver);
		}
		else if (m_nCounterIndex == -1)
		{
			ui.GetComponent<Base>().m_OrderConfirm.SetActive(true);
			ui.GetComponent<Base>().m_OrderConfirm.SendMessage("SetOrderData", m_OrderData, SendMessageOptions.DontRequireReceiver);
			ui.GetComponent<Base>().m_OrderConfirm.SendMessage("SetAttireID", data.nItemID, SendMessageOptions.DontRequireReceiver);
		}
		else if (-3 == m_nCounterIndex)
		{
			ui.GetComponent<Base>().m_CheckConfirm.SetActive(true);
			ui.GetComponent<Base>().m_CheckConfirm.SendMessage("Reset", data.nItemID, SendMessageOptions.DontRequireReceiver);
			ui.GetComponent<Base>().m_CheckConfirm.SendMessage("SetCheckIndex", m_nCheckIndex, SendMessageOptions.DontRequireReceiver);
		}
		else
		{
			ui.GetComponent<Base>().m_ClothingList.SetActive(false);
			ui.GetComponent<Base>().m_AinShop.SetActive(true);
			ui.GetComponent<Base>().m_AinShop.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);
			ui.GetComponent<Base>().m_AinShop_Scene.SetActive(true);
			ui.GetComponent<Base>().m_AinShop_Scene.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);

			// 放到购物车里
			CounterWindow.AddItem lAddItem = new CounterWindow.AddItem();
			// In the default mode the counter receives an AddItem that carries m_nCounterIndex and
			// the chosen item ID.
			lAddItem.nIndex = m_nCounterIndex;
			lAddItem.nAttireID = data.nItemID;

			ui.GetComponent<Base>().m_Counter.SetActive(true);
			ui.GetComponent<Base>().m_Counter.SendMessage("Add", lAddItem, SendMessageOptions.DontRequireReceiver);

			Base.GetInit().m_Cover_ToAinShop.SendMessage("Cover_Next", SendMessageOptions.DontRequireReceiver);
		}
	}

	/// <summary>
	/// Returns to the screen for the current mode. Mode -2 goes back to the magic windows and -1 to
	/// order detail. Mode -3 goes to the shop and resets the check window with false. Any other
	/// value goes to the shop and shows the counter again.
	/// </summary>
	void ClothingList_Close()
	{
		GameObject ui = GameObject.FindWithTag("UI");
		if (m_nCounterIndex == -2)
		{
			// 切换到魔法屋界面
			ui.GetComponent<Base>().m_ClothingList.SetActive(false);
			ui.GetComponent<Base>().m_AttireMagicScene.SetActive(true);
			ui.GetComponent<Base>().m_AttireMagicWindow.SetActive(true);
		}
		else if (m_nCounterIndex == -1)
		{
			ui.GetComponent<Base>().m_ClothingList.SetActive(false);
			ui.GetComponent<Base>().m_OrderDetail.SetActive(true);
			ui.GetComponent<Base>().m_OrderDetail.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);
		}
		else if (m_nCounterIndex == -3)
		{
			ui.GetComponent<Base>().m_ClothingList.SetActive(false);
			ui.GetComponent<Base>().m_AinShop.SetActive(true);
			ui.GetComponent<Base>().m_AinShop.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);
			ui.GetComponent<Base>().m_AinShop_Scene.SetActive(true);
			ui.GetComponent<Base>().m_AinShop_Scene.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);
			ui.GetComponent<Base>().m_CheckWindow.SetActive(true);
			ui.GetComponent<Base>().m_CheckWindow.SendMessage("Reset", false, SendMessageOptions.DontRequireReceiver);
		}
		else
		{
			ui.GetComponent<Base>().m_ClothingList.SetActive(false);
			ui.GetComponent<Base>().m_AinShop.SetActive(true);
			ui.GetComponent<Base>().m_AinShop.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);
			ui.GetComponent<Base>().m_AinShop_Scene.SetActive(true);
			ui.GetComponent<Base>().m_AinShop_Scene.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);

			Base.GetInit().m_Counter.SetActive(true);
		}
	}
}
