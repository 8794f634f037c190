/*
 * Drives a wardrobe window that lists catalog attire entries for one body part, filtered by owned
 * or unowned state, in a horizontally paged grid of pooled cells. Start builds 200 cells once, in
 * pages of 8; RefreshData fills them with sorted entries and ResetPage works out the page count.
 * Dragging moves the shared container m_PosObj, and releasing it changes page by shifting
 * m_vDestPos, which Update eases toward. Selecting an entry fills the detail panel, requests a
 * preview and enables buy, try-on and compose buttons by player progress. Buy and prize requests
 * answer through callbacks that rerun the same refresh methods.
 */
using UnityEngine;
using System.Collections.Generic;

public class DepotWindow : MonoBehaviour {

	// Label
	public GameObject m_Label_All;
	public GameObject m_Label_HasGet;
	public GameObject m_Label_NoGet;

	// ItemType
	public int m_nItemType = 0;
	
	// Part
	public GameObject m_Part_Obj;
	
	// Title
	public GameObject m_Title_Label;
	
	// Avatar
	private GameObject m_Clothing_Obj_Front;
	private GameObject m_Clothing_Obj_Back;
	public GameObject m_Attire_Point;
	
	// Description
	public GameObject m_Name_Label;
	public GameObject m_Info_Label;
	
	// Prize
	public GameObject m_Prize_Tip_Label;
	public GameObject m_Prize_Label;
	public GameObject m_Button_GetPrize;
	
	// Score
	public GameObject m_Score_Tip_Label;
	public GameObject m_Score_Label;
	
	// Button
	public GameObject m_Button_Buy;
	public GameObject m_Button_TryOn;
	public GameObject m_Button_Compose;
	public GameObject m_Lock_Obj;
	
	/// <summary>
	/// Template for every grid cell; Start clones it m_nElementNum times and parents each clone to
	/// m_PosObj.
	/// </summary>
	public GameObject m_Element_Prefab;
	/// <summary>
	/// Shared parent of all cells; moving it scrolls the whole grid, so paging only changes this
	/// object's x.
	/// </summary>
	public GameObject m_PosObj;
	
	public GameObject m_PageLabel;
	
	/// <summary>
	/// Filter buttons indexed by m_nItemType value (0 all, 1 owned, 2 not owned);
	/// RefreshItemTypeButton relies on that order.
	/// </summary>
	public List<GameObject> m_ItemType_List = new List<GameObject>();
	/// <summary>
	/// Level markers; SelectOne shows only entry nLv - 1, so nLv 3 lights index 2 and an
	/// out-of-range nLv lights none.
	/// </summary>
	public List<GameObject> m_Lv_List 		= new List<GameObject>();
	/// <summary>
	/// Per-part "new" count labels, indexed by EPart_To_Index; UpdateNewNum does nothing unless
	/// exactly 15 are assigned.
	/// </summary>
	public List<UILabel> m_PartNewNumList 	= new List<UILabel>();

	/// <summary>
	/// Part whose entries fill the grid; Reset changes it unless passed AVTMAX.
	/// </summary>
	public AttireTle.EAvtPart m_ePart = AttireTle.EAvtPart.HAIRFRONT;
	
	// 来源标记: -1:非正常进入,0:素材街道,1:波波岛,2:世界地图,3:试装间
	public int m_nSrc = -1;

	/// <summary>
	/// Filtered and sorted entries currently shown; cell i displays entry i, so indexes here and in
	/// m_ElementList line up.
	/// </summary>
	private List<AttireTle> m_ClothingData = new List<AttireTle>();
	/// <summary>
	/// Entry last picked in SelectOne; Buy, Compose, TryOn, GetPrize and RefreshSalePrize all act
	/// on it.
	/// </summary>
	private AttireTle m_CurAttire = new AttireTle();
	/// <summary>
	/// Pool of cells created in Start and reused for every refresh, never recreated.
	/// </summary>
	private List<GameObject> m_ElementList = new List<GameObject>();
	/// <summary>
	/// Layout values in the same units as the offsets in SetClothingResource; every use multiplies
	/// them by 0.001041667, so -520 becomes about -0.5417 in world space.
	/// </summary>
	private float m_ftLeft = -520.0F;
	private float m_ftTop = -200.0F;
	private float m_ftHSpace = 265.4f;
	private float m_ftVSpace = 324.0F;
	/// <summary>
	/// Fixed pool size; only the first 200 sorted entries can get a cell.
	/// </summary>
	private int m_nElementNum = 200;
	/// <summary>
	/// Cells per page; Start lays them out as 4 columns by 2 rows, and ResetPage divides by this
	/// value.
	/// </summary>
	private int m_nElementNumPerPage = 8;
	/// <summary>
	/// Target position of m_PosObj; PageNumAdd/PageNumReduce move it by one page width (1.1250004)
	/// and Update eases the container toward it.
	/// </summary>
	private Vector3 m_vDestPos = Vector3.zero;
	/// <summary>
	/// Pages are counted from 1; m_nMaxPageNum is never below 1.
	/// </summary>
	private int m_nCurPageNum = 1;
	private int m_nMaxPageNum = 1;

	// For Select Effect
	public List<GameObject> m_SelectOn = new List<GameObject>();

	// Use this for initialization
	void Start () {
		m_Title_Label.GetComponent<UILabel>().text = "衣橱";

		m_Prize_Tip_Label.GetComponent<UILabel>().text = "销售奖励：";
		
		m_Label_All.GetComponent<UILabel>().text = "显示全部";
		m_Label_HasGet.GetComponent<UILabel>().text = "已获得";
		m_Label_NoGet.GetComponent<UILabel>().text = "未获得";
		// Converts the layout values once so the loop can place cells in world units.
		float ftLeft = m_ftLeft * 0.001041667f;
		float ftTop = m_ftTop * 0.001041667f;
		float ftHSpace = m_ftHSpace * 0.001041667f;
		float ftVSpace = m_ftVSpace * 0.001041667f;
		int nTempCount = 0;
		
		// The container starts at the top-left of the first page, the same place Reset puts it.
		m_PosObj.transform.position = new Vector3(m_ftLeft * 0.001041667f, m_ftTop * 0.001041667f, 0.0f);
		for(int i = 0; i < m_nElementNum; ++i)
		{
			// Cell position inside its page: column nTempCount % 4, row nTempCount / 4; e.g.
			// nTempCount 5 gives column 1, row 1, so x = ftLeft + 0.2765 and y = ftTop - 0.3375.
			GameObject tempAvatarCtrl = (GameObject)Instantiate(
					m_Element_Prefab,
					new Vector3(ftLeft + (nTempCount % 4) * ftHSpace, ftTop - (nTempCount / 4) * ftVSpace, 0.0f),
					Quaternion.identity
					);
			tempAvatarCtrl.transform.parent = m_PosObj.transform;
			m_ElementList.Add(tempAvatarCtrl);
			
			// After 8 cells the counter restarts and ftLeft moves one page width right, so cell 8
			// starts page 2 at ftLeft + 1.125.
			nTempCount++;
			if(m_nElementNumPerPage == nTempCount)
			{
				nTempCount = 0;
				ftLeft += 1.1250004F;
			}
		}
		
		// Cells must exist before RefreshData fills them and ResetPage counts pages.
		RefreshData();
		ResetPage(true);
	}
	
	/// <summary>
	/// Horizontal drag accumulated from DragEvent since the last page change; Update follows it
	/// directly while its size exceeds 0.01.
	/// </summary>
	private float m_ftDragDistance;
	
	// Update is called once per frame
	void Update () {
		Vector3 tempVector = m_PosObj.transform.position;
		// While a drag is active the container sits at the page target plus the drag offset,
		// tracking the finger exactly.
		if(Mathf.Abs(m_ftDragDistance) > 0.01f)
		{
			tempVector = m_vDestPos;
			tempVector.x += m_ftDragDistance;
		}
		else
		{
			// Otherwise it slides toward the page target at 3 units per second, which animates
			// page changes and snaps back after small drags.
			tempVector = Vector3.MoveTowards(tempVector, m_vDestPos, Time.deltaTime * 3.0f);
		}
		m_PosObj.transform.position = tempVector;
	}
	
	private void UpdateNewNum(AttireTle.EAvtPart part) {
		// The count check stops index errors when the label list is not fully assigned.
		if(m_PartNewNumList.Count != 15) {
			return;
		}
		
		int num = GetNewItemNum(part);
		int nIndex = EPart_To_Index(part);
		// A zero count hides the badge rather than showing "0".
		if(num > 0) {
			m_PartNewNumList[nIndex].gameObject.SetActive(true);
			m_PartNewNumList[nIndex].text = num.ToString();
		}
		else {
			m_PartNewNumList[nIndex].gameObject.SetActive(false);
		}
		
	}
	
	/// <summary>
	/// Counts entries of a part that are unlocked by the player's progress, owned, not yet clicked
	/// and flagged new with nNewFlag == 1.
	/// </summary>
	private int GetNewItemNum(AttireTle.EAvtPart part) {
		int num = 0;
		AttireTle[] avatarItemLt = Singleton<AttireTleHelper>.InStance().FindAttireTleLt(part);
		for(int i = 0; i < avatarItemLt.Length; ++i)
		{
			if(avatarItemLt[i] != null)
			{
				AttireInst attireInst = Singleton<AttrireDepotHelper>.InStance().FindAttireInstByID(avatarItemLt[i].nItemID);
				// The mission point is looked up from the player's highest active point; if none
				// is found nothing counts as new.
				MissionPoint missionPoint = Singleton<MapHelper>.InStance().FindMapMissionPoint((int)Singleton<PlayerHelper>.InStance().nMaxActivePoint);
				if(missionPoint != null && avatarItemLt[i].nMissionAcitve <= missionPoint.nMissionID
						&& attireInst != null && !attireInst.isClick && attireInst.nNewFlag == 1)
				{
					num++;
				}
			}
		}
		
		return num;
	}
	
	private void RefreshCurPartNewItem()
	{
		UpdateNewNum(m_ePart);
	}
	
	/// <summary>
	/// Refreshes all 15 badges, one call per part in EPart_To_Index order.
	/// </summary>
	private void RefreshAllPartNewItem()
	{
		UpdateNewNum(AttireTle.EAvtPart.HAIRFRONT);
		UpdateNewNum(AttireTle.EAvtPart.DRESS);
		UpdateNewNum(AttireTle.EAvtPart.OVERCOAT);
		UpdateNewNum(AttireTle.EAvtPart.CLOTH);
		UpdateNewNum(AttireTle.EAvtPart.PANTS);
		UpdateNewNum(AttireTle.EAvtPart.SOCKS);
		UpdateNewNum(AttireTle.EAvtPart.SHOOES);
		UpdateNewNum(AttireTle.EAvtPart.HEADDRESS);
		UpdateNewNum(AttireTle.EAvtPart.EARRINGS);
		UpdateNewNum(AttireTle.EAvtPart.NECKLACE);
		UpdateNewNum(AttireTle.EAvtPart.BRACELET);
		UpdateNewNum(AttireTle.EAvtPart.WAISTDEC);
		UpdateNewNum(AttireTle.EAvtPart.ANKLET);
		UpdateNewNum(AttireTle.EAvtPart.SPECIAL);
		UpdateNewNum(AttireTle.EAvtPart.BAG);
	}

	// function
	private void HideAll()
	{
		// Selection sign 0 is sent to every cell to clear the selection display.
		for(int i = 0; i < m_ElementList.Count; ++i)
		{
			m_ElementList[i].SendMessage("SetSelectSign", 0, SendMessageOptions.DontRequireReceiver);
		}
		
		// Removes the preview objects made by SetClothingResource; the fields are nulled so later
		// checks see no preview.
		if(null != m_Clothing_Obj_Front)
		{
			Destroy(m_Clothing_Obj_Front);
			m_Clothing_Obj_Front = null;
		}
		if(null != m_Clothing_Obj_Back)
		{
			Destroy(m_Clothing_Obj_Back);
			m_Clothing_Obj_Back = null;
		}
		m_Name_Label.GetComponent<UILabel>().text = string.Empty;
		m_Info_Label.GetComponent<UILabel>().text = string.Empty;
		m_Prize_Label.GetComponent<UILabel>().text = string.Empty;

		m_Score_Tip_Label.GetComponent<UILabel>().text = string.Empty;
		m_Score_Label.GetComponent<UILabel>().text = string.Empty;
		
		// Each button gets its collider disabled, then is deactivated and reactivated so its
		// OnDisable/OnEnable handlers run after the change.
		m_Button_Buy.GetComponent<BoxCollider>().enabled = false;
		m_Button_Buy.SetActive(false);
		m_Button_Buy.SetActive(true);
		m_Button_TryOn.GetComponent<BoxCollider>().enabled = false;
		m_Button_TryOn.SetActive(false);
		m_Button_TryOn.SetActive(true);
		m_Button_Compose.GetComponent<BoxCollider>().enabled = false;
		m_Button_Compose.SetActive(false);
		m_Button_Compose.SetActive(true);
		
		m_Lock_Obj.SetActive(false);
		
		for(int i = 0; i < m_Lv_List.Count; ++i)
		{
			m_Lv_List[i].SetActive(false);
		}
		m_Button_GetPrize.GetComponent<BoxCollider>().enabled = false;
		m_Button_GetPrize.SetActive(false);
		m_Button_GetPrize.SetActive(true);
		
		// Asset bundles are cleared last, after the preview objects that use them are destroyed.
		ClothingResManager.GetInit().ClearAllAssetBundle(false);
	}
	
	/// <summary>
	/// Rebuilds the whole window for a part; AVTMAX keeps the current part, which the filter
	/// handlers use to reapply a filter.
	/// </summary>
	private void Reset(AttireTle.EAvtPart part)
	{
		if(part != AttireTle.EAvtPart.AVTMAX) { m_ePart = part; }
		
		// Drag limits for the part selector, in the same world units as the grid layout.
		m_Part_Obj.SendMessage("SetMaxLeft", 0.0f, 
				SendMessageOptions.DontRequireReceiver);
		m_Part_Obj.SendMessage("SetMinLeft", -1.041667f, 
				SendMessageOptions.DontRequireReceiver);
		
		BroadcastMessage("RefreshNewbie", 
				SendMessageOptions.DontRequireReceiver);
		
		// Puts the grid back on page 1 and sets the target there too, so Update does not slide it
		// elsewhere.
		m_PosObj.transform.position = new Vector3(m_ftLeft * 0.001041667f, m_ftTop * 0.001041667f, 0.0f);
		m_vDestPos = m_PosObj.transform.position;
		
		// Data must be refreshed before ResetPage counts pages; HideAll runs last so no entry
		// stays selected after the rebuild.
		RefreshData();
		ResetPage(true);
		RefreshSelectOn();
		RefreshAllPartNewItem();
		RefreshItemTypeButton();
		HideAll();
	}
	
	// 部位 AttireTle.EAvtPart 转换到 index 索引值
	private int EPart_To_Index(AttireTle.EAvtPart ePart) {
		// Parts outside the 15 listed cases, such as AVTMAX, fall to the default and share index 0
		// with HAIRFRONT.
		int index = 0;
		switch(ePart) {
		case AttireTle.EAvtPart.HAIRFRONT: 
			index = 0;
			break;
		case AttireTle.EAvtPart.DRESS:
			index = 1;
			break;
		case AttireTle.EAvtPart.OVERCOAT:
			index = 2;
			break;
		case AttireTle.EAvtPart.CLOTH:
			index = 3;
			break;
		case AttireTle.EAvtPart.PANTS:
			index = 4;
			break;
		case AttireTle.EAvtPart.SOCKS:
			index = 5;
			break;
		case AttireTle.EAvtPart.SHOOES:
			index = 6;
			break;
		case AttireTle.EAvtPart.HEADDRESS:
			index = 7;
			break;
		case AttireTle.EAvtPart.EARRINGS:
			index = 8;
			break;
		case AttireTle.EAvtPart.NECKLACE:
			index = 9;
			break;
		case AttireTle.EAvtPart.BRACELET:
			index = 10;
			break;
		case AttireTle.EAvtPart.WAISTDEC:
			index = 11;
			break;
		case AttireTle.EAvtPart.ANKLET:
			index = 12;
			break;
		case AttireTle.EAvtPart.SPECIAL:
			index = 13;
			break;
		case AttireTle.EAvtPart.BAG:
			index = 14;
			break;
		default:
			break;
		}
		
		return index;
	}
	
	/// <summary>
	/// Shows only the highlight whose index matches the current part; if the list is shorter than
	/// that index, none shows.
	/// </summary>
	private void RefreshSelectOn()
	{
		int index = EPart_To_Index(m_ePart);
		for(int i = 0; i < m_SelectOn.Count; ++i)
		{
			if(index == i)
			{
				m_SelectOn[i].SetActive(true);
			}
			else
			{
				m_SelectOn[i].SetActive(false);
			}
		}
	}

	private void RefreshData()
	{
		// New
		m_ClothingData.Clear();

		// Filter by m_nItemType: 0 keeps every entry, 1 only entries with an owned instance whose
		// nActiveFlag is 1, 2 those with nActiveFlag 0; entries with no instance appear only under
		// 0, and any other value leaves the list empty.
		AttireTle[] avatarItemLt = Singleton<AttireTleHelper>.InStance().FindAttireTleLt(m_ePart);
		for(int i = 0;i < avatarItemLt.Length; ++i)
		{
			if(avatarItemLt[i] != null)
			{
				switch(m_nItemType)
				{
				case 0:
					{
						m_ClothingData.Add(avatarItemLt[i]);
					}
					break;
				case 1:
					{
						AttireInst attireInst = Singleton<AttrireDepotHelper>.InStance().FindAttireInstByID(avatarItemLt[i].nItemID);
						if(attireInst != null && attireInst.nActiveFlag == 1)
						{
							m_ClothingData.Add(avatarItemLt[i]);
						}
					}
					break;
				case 2:
					{
						AttireInst attireInst = Singleton<AttrireDepotHelper>.InStance().FindAttireInstByID(avatarItemLt[i].nItemID);
						if(attireInst != null && attireInst.nActiveFlag == 0)
						{
							m_ClothingData.Add(avatarItemLt[i]);
						}
					}
					break;
				default:
					break;
				}
			}
		}

		// Exchange sort into ascending nMissionAcitve; e.g. [5,3,3] becomes [3,5,3] at i = 0 and
		// [3,3,5] at i = 1. Equal values can change order.
		for(int i = 0; i < m_ClothingData.Count; ++i)
		{
			for(int j = i; j < m_ClothingData.Count; ++j)
			{
				if(m_ClothingData[i].nMissionAcitve > m_ClothingData[j].nMissionAcitve)
				{
					AttireTle tempInfo = m_ClothingData[i];
					m_ClothingData[i] = m_ClothingData[j];
					m_ClothingData[j] = tempInfo;
				}
			}
		}

		// Cells beyond the data count are hidden, so a short list leaves trailing cells and pages
		// empty.
		for(int i = 0; i < m_ElementList.Count; ++i)
		{
			if(i >= m_ClothingData.Count)
			{
				m_ElementList[i].SetActive(false);
			}
			else
			{
				m_ElementList[i].SetActive(true);
				m_ElementList[i].SendMessage("SetClothingData", m_ClothingData[i], SendMessageOptions.DontRequireReceiver);
			}
		}
		
		// Clears any selection sign the refilled cells may still show.
		for(int i = 0; i < m_ElementList.Count; ++i)
		{
			m_ElementList[i].SendMessage("SetSelectSign", 0, SendMessageOptions.DontRequireReceiver);
		}		
	}
	
	/// <summary>
	/// Works out the page count from m_ClothingData; bFirst resets to page 1, otherwise the current
	/// page is kept unless it no longer exists.
	/// </summary>
	private void ResetPage(bool bFirst)
	{
		// Ceiling division with a floor of 1: 16 entries give 2 pages, 17 give 3, 0 give 1.
		if(m_ClothingData.Count % m_nElementNumPerPage == 0)
		{
			m_nMaxPageNum = m_ClothingData.Count / m_nElementNumPerPage;
		}
		else
		{
			m_nMaxPageNum = m_ClothingData.Count / m_nElementNumPerPage + 1;
		}
		if(m_nMaxPageNum < 1)
		{
			m_nMaxPageNum = 1;
		}
		if(bFirst == true)
		{
			m_nCurPageNum = 1;
		}
		else
		{
			// When the list shrank, the target moves right by the lost pages so the view lands on
			// the new last page; e.g. page 3 of now 2 adds 1.125 to x.
			if(m_nCurPageNum > m_nMaxPageNum)
			{
				m_vDestPos.x += (m_nCurPageNum - m_nMaxPageNum) * 1.1250004F;
				m_nCurPageNum = m_nMaxPageNum;
			}
		}

		PageNumInfo tempPageNumInfo = new PageNumInfo();
		tempPageNumInfo.nCurPage = m_nCurPageNum;
		tempPageNumInfo.nMaxPage = m_nMaxPageNum;
		m_PageLabel.SendMessage("SetPage", tempPageNumInfo, 
				SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>
	/// Rebuilds the preview from up to two textures, scaling their shared bounding box to fit 410
	/// by 600 and centring it on m_Attire_Point.
	/// </summary>
	private void SetClothingResource(ClothingResInfo info) {
		if(null != m_Clothing_Obj_Front)
		{
			Destroy(m_Clothing_Obj_Front);
			m_Clothing_Obj_Front = null;
		}
		if(null != m_Clothing_Obj_Back)
		{
			Destroy(m_Clothing_Obj_Back);
			m_Clothing_Obj_Back = null;
		}

		Object prefab_0 = info.prefab_0;
		Object prefab_1 = info.prefab_1;
		ClothingOffset offset_0 = info.offset_0;
		ClothingOffset offset_1 = info.offset_1;

		float zoomRatio = 1.0f;

		int nLeft = int.MaxValue;
		int nTop = int.MaxValue;
		int nRight = 0;
		int nBottom = 0;
		int nWidth = 0;
		int nHeight = 0;

		// Only offsets with positive width and height join the bounding box; an empty one does not
		// stretch it.
		if(offset_0.nWidth > 0 && offset_0.nHeight > 0)
		{
			if(nLeft > offset_0.nLeft) {
				nLeft = offset_0.nLeft;
			}
			if(nTop > offset_0.nTop) {
				nTop = offset_0.nTop;
			}
			if(nRight < offset_0.nLeft + offset_0.nWidth) {
				nRight = offset_0.nLeft + offset_0.nWidth;
			}
			if(nBottom < offset_0.nTop + offset_0.nHeight) {
				nBottom = offset_0.nTop + offset_0.nHeight;
			}
		}

		if(offset_1.nWidth > 0 && offset_1.nHeight > 0)
		{
			if(nLeft > offset_1.nLeft) {
				nLeft = offset_1.nLeft;
			}
			if(nTop > offset_1.nTop) {
				nTop = offset_1.nTop;
			}
			if(nRight < offset_1.nLeft + offset_1.nWidth) {
				nRight = offset_1.nLeft + offset_1.nWidth;
			}
			if(nBottom < offset_1.nTop + offset_1.nHeight) {
				nBottom = offset_1.nTop + offset_1.nHeight;
			}
		}

		nWidth = nRight - nLeft;
		nHeight = nBottom - nTop;

		// The smaller fit ratio wins and the ratio never exceeds 1, so previews shrink but never
		// grow; e.g. an 820 by 300 box gives 0.5.
		if(nWidth > 410 && zoomRatio > ((float)410 / nWidth)) {
			zoomRatio = (float)410 / nWidth;
		}
		if(nHeight > 600 && zoomRatio > ((float)600 / nHeight)) {
			zoomRatio = (float)600 / nHeight;
		}

		// Top-left corner of the scaled box: half the width left and half the height up from the
		// anchor, since y grows upward.
		Vector3 offset = m_Attire_Point.transform.position;
		offset.x -= nWidth * zoomRatio * 0.5f * 0.001041667f;
		offset.y += nHeight * zoomRatio * 0.5f * 0.001041667f;

		if(null != prefab_0)
		{
			Vector3 position = offset;
			// Each texture keeps its offset from the box corner, scaled by the same ratio, with y
			// flipped.
			position.x += (offset_0.nLeft - nLeft) * zoomRatio * 0.001041667f;
			position.y -= (offset_0.nTop - nTop) * zoomRatio * 0.001041667f;

			m_Clothing_Obj_Front = (GameObject)Instantiate(
					prefab_0,
					position,
					Quaternion.identity
					);
			// Size is set on the UITexture so the texture follows the zoom, truncated to whole
			// units.
			m_Clothing_Obj_Front.GetComponent<UITexture>().width = 
				(int)(offset_0.nWidth * zoomRatio);
			m_Clothing_Obj_Front.GetComponent<UITexture>().height = 
				(int)(offset_0.nHeight * zoomRatio);
			m_Clothing_Obj_Front.transform.parent = m_Attire_Point.transform;
		}

		if(null != prefab_1)
		{
			Vector3 position = offset;
			position.x += (offset_1.nLeft - nLeft) * zoomRatio * 0.001041667f;
			position.y -= (offset_1.nTop - nTop) * zoomRatio * 0.001041667f;

			m_Clothing_Obj_Back = (GameObject)Instantiate(
					prefab_1,
					position,
					Quaternion.identity
					);
			m_Clothing_Obj_Back.GetComponent<UITexture>().width = 
				(int)(offset_1.nWidth * zoomRatio);
			m_Clothing_Obj_Back.GetComponent<UITexture>().height = 
				(int)(offset_1.nHeight * zoomRatio);
			m_Clothing_Obj_Back.transform.parent = m_Attire_Point.transform;
		}
	}
	
	/// <summary>
	/// Fills the detail panel for one entry and enables the action buttons by progress, sale flag
	/// and recipe.
	/// </summary>
	private void SelectOne(AttireTle tempOne)
	{
		for(int i = 0; i < m_ElementList.Count; ++i)
		{
			// Cells get the chosen item ID, so only the matching cell shows as selected.
			m_ElementList[i].SendMessage("SetSelectSign", tempOne.nItemID, SendMessageOptions.DontRequireReceiver);
		}
		
		Base.GetInit().m_Cover_ToDepot.SendMessage("Cover_Next", SendMessageOptions.DontRequireReceiver);
		Base.GetInit().m_Cover_ToDepot_2.SendMessage("Cover_Next", SendMessageOptions.DontRequireReceiver);
		Base.GetInit().m_Cover_ToDepot_3.SendMessage("Cover_Next", SendMessageOptions.DontRequireReceiver);
		
		m_CurAttire = tempOne;
		// Sends LoadClothingRes with the item ID to this object's components, which load the
		// preview.
		base.SendMessage("LoadClothingRes", m_CurAttire.nItemID, 
				SendMessageOptions.DontRequireReceiver);
		
		m_Name_Label.GetComponent<UILabel>().text = m_CurAttire.strName;
		m_Info_Label.GetComponent<UILabel>().text = m_CurAttire.strDesc;

		// For Prize
		RefreshSalePrize();

		// Parts numbered 8 and above get a score line; lower parts leave it blank.
		if(m_CurAttire.nPart >= 8)
		{
			m_Score_Tip_Label.GetComponent<UILabel>().text = "饰品分数：";
			m_Score_Label.GetComponent<UILabel>().text = string.Format("{0}", m_CurAttire.nCMark);
		}
		else
		{
			m_Score_Tip_Label.GetComponent<UILabel>().text = string.Empty;
			m_Score_Label.GetComponent<UILabel>().text = string.Empty;
		}
		
		// The entry is usable once its activating mission point is at or below the player's
		// highest active point; otherwise every button stays disabled and the lock shows.
		int nMissionPointAcitve = GameData.MissionID_To_MissionPointID(m_CurAttire.nMissionAcitve);
		if(nMissionPointAcitve <= (int)Singleton<PlayerHelper>.InStance().nMaxActivePoint)
		{
			if(1 == m_CurAttire.nCanSale)
			{
				m_Button_Buy.GetComponent<BoxCollider>().enabled = true;
			}
			else
			{
				m_Button_Buy.GetComponent<BoxCollider>().enabled = false;
			}
			m_Button_Buy.SetActive(false);
			m_Button_Buy.SetActive(true);

			m_Button_TryOn.GetComponent<BoxCollider>().enabled = true;
			m_Button_TryOn.SetActive(false);
			m_Button_TryOn.SetActive(true);

			// Compose needs a recipe for the entry and a highest active point of at least 10.
			RecipeTle tempRecipeInfo = Singleton<RecipeHelper>.InStance().FindRecipe(m_CurAttire.nRecipeID);
			if(tempRecipeInfo == null)
			{
				m_Button_Compose.GetComponent<BoxCollider>().enabled = false;
			}
			else if(( (int) Singleton<PlayerHelper>.InStance().nMaxActivePoint) < 10)
			{
				m_Button_Compose.GetComponent<BoxCollider>().enabled = false;
			}
			else
			{
				m_Button_Compose.GetComponent<BoxCollider>().enabled = true;
				
			}
			m_Button_Compose.SetActive(false);
			m_Button_Compose.SetActive(true);
			
			m_Lock_Obj.SetActive(false);
		}
		else
		{
			m_Button_Buy.GetComponent<BoxCollider>().enabled = false;
			m_Button_Buy.SetActive(false);
			m_Button_Buy.SetActive(true);
			m_Button_TryOn.GetComponent<BoxCollider>().enabled = false;
			m_Button_TryOn.SetActive(false);
			m_Button_TryOn.SetActive(true);
			m_Button_Compose.GetComponent<BoxCollider>().enabled = false;
			m_Button_Compose.SetActive(false);
			m_Button_Compose.SetActive(true);
			
			m_Lock_Obj.SetActive(true);
		}
		
		for(int i = 0; i < m_Lv_List.Count; ++i)
		{
			if(i+1 == m_CurAttire.nLv)
			{
				m_Lv_List[i].SetActive(true);
			}
			else
			{
				m_Lv_List[i].SetActive(false);
			}
		}
	}
	
	/// <summary>
	/// Builds the sale reward line for m_CurAttire and enables the claim button only when it can be
	/// claimed.
	/// </summary>
	private void RefreshSalePrize()
	{
		AttireInst tempAttireInst = Singleton<AttrireDepotHelper>.InStance().FindAttireInstByID(m_CurAttire.nItemID);
		// With no owned instance the prize counts as unclaimed with zero sales.
		int nPrizeFlag = (tempAttireInst != null) ? tempAttireInst.nPrize : 0;
		int nSaledNum = (tempAttireInst != null) ? tempAttireInst.nHasSaledNum : 0;
		
		bool bShowPrize = true;
		string strPrize = string.Empty;
		// Each known reward type shows the reward amount, then either sales progress or a claimed
		// note; other types show a plain line and no button.
		switch((EAttireAchieveRw)m_CurAttire.nAchieveRwType)
		{
		case EAttireAchieveRw.EAAR_TYPE_MONEY:
			{
				strPrize += string.Format("{0}金币,", m_CurAttire.nAchieveRwNum);
				if(nPrizeFlag == 0)
				{
					strPrize += string.Format("完成度:{0}/{1}", nSaledNum, m_CurAttire.nAchieve);
				}
				else
				{
					strPrize += "已领取";
				}
			}
			break;
		case EAttireAchieveRw.EAAR_TYPE_GEM:
			{
				strPrize += string.Format("{0}宝石,", m_CurAttire.nAchieveRwNum);
				if(nPrizeFlag == 0)
				{
					strPrize += string.Format("完成度:{0}/{1}", nSaledNum, m_CurAttire.nAchieve);
				}
				else
				{
					strPrize += "已领取";
				}
			}
			break;
		case EAttireAchieveRw.EAAR_TYPE_POWERMAX:
			{
				strPrize += string.Format("体力上限+{0},", m_CurAttire.nAchieveRwNum);
				if(nPrizeFlag == 0)
				{
					strPrize += string.Format("完成度:{0}/{1}", nSaledNum, m_CurAttire.nAchieve);
				}
				else
				{
					strPrize += "已领取";
				}
			}
			break;
			
		default:
			strPrize = "无";
			bShowPrize = false;
			break;
		}
		
		m_Prize_Label.GetComponent<UILabel>().text = strPrize;
		
		m_Button_GetPrize.GetComponent<BoxCollider>().enabled = false;
		// Claimable once sales reach nAchieve and nPrize is still 0; e.g. 5 of 5 sold with nPrize
		// 0 enables the button.
		if(bShowPrize && tempAttireInst != null && tempAttireInst.nHasSaledNum >= m_CurAttire.nAchieve 
				&& tempAttireInst.nPrize == 0)
		{
			m_Button_GetPrize.GetComponent<BoxCollider>().enabled = true;
		}
		
		m_Button_GetPrize.SetActive(false);
		m_Button_GetPrize.SetActive(true);
	}
	
	private void DragEvent(Vector2 delta)
	{
		// Drag is scaled by screen height so the same swipe covers the same share of the view on
		// any resolution.
		m_ftDragDistance += (delta.x / Screen.height) * 2.0f;
	}
	
	private void PressEvent(bool isDown)
	{
		if(isDown == false)
		{
			// On release a leftward drag goes to the next page and a rightward one to the
			// previous; a drag within ±0.01 is left as accumulated.
			if(m_ftDragDistance < -0.01f)
			{
				m_ftDragDistance = 0.0f;
				PageNumAdd();
			}
			else if(m_ftDragDistance > 0.01f)
			{
				m_ftDragDistance = 0.0f;
				PageNumReduce();
			}
		}
	}
	
	private void PageNumAdd()
	{
		// At the last page the target stays put, but the page label, panel reset and cover hiding
		// still run.
		if(m_nCurPageNum < m_nMaxPageNum)
		{
			m_nCurPageNum++;
			m_vDestPos.x -= 1.1250004F;
		}

		PageNumInfo tempPageNumInfo = new PageNumInfo();
		tempPageNumInfo.nCurPage = m_nCurPageNum;
		tempPageNumInfo.nMaxPage = m_nMaxPageNum;
		m_PageLabel.SendMessage("SetPage", tempPageNumInfo, 
				SendMessageOptions.DontRequireReceiver);

		HideAll();

		Base.GetInit().m_Cover_ToDepot.SetActive(false);
		Base.GetInit().m_Cover_ToDepot_2.SetActive(false);
		Base.GetInit().m_Cover_ToDepot_3.SetActive(false);
	}
	
	private void PageNumReduce()
	{
		// Mirror of PageNumAdd: at page 1 only the label and panel reset happen.
		if(m_nCurPageNum > 1)
		{
			m_nCurPageNum--;
			m_vDestPos.x += 1.1250004F;
		}
		
		PageNumInfo tempPageNumInfo = new PageNumInfo();
		tempPageNumInfo.nCurPage = m_nCurPageNum;
		tempPageNumInfo.nMaxPage = m_nMaxPageNum;
		m_PageLabel.SendMessage("SetPage", tempPageNumInfo, 
				SendMessageOptions.DontRequireReceiver);

		HideAll();

		Base.GetInit().m_Cover_ToDepot.SetActive(false);
		Base.GetInit().m_Cover_ToDepot_2.SetActive(false);
		Base.GetInit().m_Cover_ToDepot_3.SetActive(false);
	}
	
	private void Buy()
	{
		Base.GetInit().m_Cover_ToDepot.SendMessage("Cover_Next", SendMessageOptions.DontRequireReceiver);
		Base.GetInit().m_Cover_ToDepot_2.SendMessage("Cover_Next", SendMessageOptions.DontRequireReceiver);
		// Price type 1 is checked against money and 2 against gems; any other type makes no
		// purchase request.
		if(m_CurAttire.nDBuyMoneyType == 1)
		{
			if(Singleton<PlayerHelper>.InStance().GetMoney() < m_CurAttire.nDbuyPrice)
			{
				Base.GetInit().m_PayTipWindow.SetActive(true);
				Base.GetInit().m_PayTipWindow.SendMessage("Reset", EUI_Type.PayTip_Gold, 
						SendMessageOptions.DontRequireReceiver);
			}
			else
			{ 
				// The callback runs when the buy reply arrives; result 2 means success, and
				// anything else is passed to ShowNotice.
				Singleton<AttrireDepotHelper>.InStance().OnAskBuyCloth(m_CurAttire.nItemID,
						(ret) => 
						{
							int nRetCode = (int)ret["result"];
							if(nRetCode == 2)
							{
								int dbId = (int)ret["cloth"];
								
								ItemDesc temp = new ItemDesc();
								// The reward popup is filled with type 8 and the returned cloth
								// ID.
								temp.type = 8;
								temp.FillParam(dbId, 1);
								GameData.ShowItemGet(temp);
								
								// Refresh keeps the current page (ResetPage(false)) but clamps it
								// if the filtered list shrank; only the current part's badge
								// changes.
								RefreshData();
								ResetPage(false);
								RefreshCurPartNewItem();
							}
							else
							{
								GameData.ShowNotice(nRetCode);
							}
						}
				);
			}
		}
		else if(m_CurAttire.nDBuyMoneyType == 2)
		{
			if(Singleton<PlayerHelper>.InStance().GetGem() < m_CurAttire.nDbuyPrice)
			{
				Base.GetInit().m_PayTipWindow.SetActive(true);
				Base.GetInit().m_PayTipWindow.SendMessage("Reset", EUI_Type.PayTip_Gem, 
						SendMessageOptions.DontRequireReceiver);
			}
			else
			{
				// Same flow as the money branch, checked against gems.
				Singleton<AttrireDepotHelper>.InStance().OnAskBuyCloth(m_CurAttire.nItemID,
						(ret) => 
						{
							int nRetCode = (int)ret["result"];
							if(nRetCode == 2)
							{
								int dbId = (int)ret["cloth"];
								
								ItemDesc temp = new ItemDesc();
								temp.type = 8;
								temp.FillParam(dbId, 1);
								GameData.ShowItemGet(temp);
								
								RefreshData();
								ResetPage(false);
								RefreshCurPartNewItem();
							}
							else
							{
								GameData.ShowNotice(nRetCode);
							}
						}
				);
			}
		}
	}
	
	private void Compose()
	{
		// Closes the depot through the shared Base reference before opening the compose window
		// with the current entry.
		Base.GetInit().m_DepotWindow.SetActive(false);
		Base.GetInit().m_ClothingCompose.SetActive(true);
		Base.GetInit().m_ClothingCompose.SendMessage("DynamicShow", SendMessageOptions.DontRequireReceiver);
		Base.GetInit().m_ClothingCompose.SendMessage("Reset", m_CurAttire, 
				SendMessageOptions.DontRequireReceiver);
		Base.GetInit().m_Cover_ToDepot_3.SendMessage("Cover_Next", SendMessageOptions.DontRequireReceiver);
	}
	
	private void TryOn()
	{
		// Builds an avatar from the selected item alone, plus the player's eyes, mouth and
		// adornment.
		List<int> equippedAttireList = new List<int>();
		equippedAttireList.Add(m_CurAttire.nItemID);

		AvtData newAvtData = GameData.ConvertToAvtDataFromArray(equippedAttireList);
		newAvtData.nEye_ID = Singleton<PlayerHelper>.InStance().mEyes;
		newAvtData.nMouth_ID = Singleton<PlayerHelper>.InStance().mMouth;
		newAvtData.nTattoo_ID = Singleton<PlayerHelper>.InStance().mAdorn;

		Base.GetInit().m_TryOnWindow.SetActive(true);
		// HideAll is sent before Reset so the try-on window drops its previous state before taking
		// the new avatar.
		Base.GetInit().m_TryOnWindow.SendMessage("HideAll", 
				SendMessageOptions.DontRequireReceiver);
		
		Base.GetInit().m_TryOnWindow.SendMessage("Reset", newAvtData, 
				SendMessageOptions.DontRequireReceiver);

        Base.GetInit().m_TryOnWindow.SendMessage("SetAttireID", m_CurAttire.nItemID,
                SendMessageOptions.DontRequireReceiver);
    }

    void OnEnable() {
        StatAgent.EntryScene("Yichu");
    }

    void OnDisable() {
        StatAgent.QuitScene("Yichu");
    }

    /// <summary>
    /// Leaves for the material street and tells it the visit came from source 0.
    /// </summary>
    void ToMaterialStreet()
    {
        HideAll();

        this.gameObject.SetActive(false);
        Base.GetInit().m_Street.SetActive(true);
        Base.GetInit().m_Street.SendMessage("Reset", 
                SendMessageOptions.DontRequireReceiver);
        Base.GetInit().m_Street.SendMessage("SetSource", 0, SendMessageOptions.DontRequireReceiver);

        Base.GetInit().m_Street_Scene.SetActive(true);
        Base.GetInit().m_Street_Scene.SendMessage("Reset", 
                SendMessageOptions.DontRequireReceiver);
    }
	
	void DepotToMaterialDepot()
	{
        Base.GetInit().m_DepotWindow.SetActive(false);
		Base.GetInit().m_MaterialDepotWindow.SetActive(true);
		Base.GetInit().m_MaterialDepotWindow.SendMessage("Reset", 
				SendMessageOptions.DontRequireReceiver);
	}
	
	/// <summary>
	/// The filter handlers set m_nItemType and rebuild with AVTMAX so the current part is kept.
	/// </summary>
	void ItemType_All()
	{
		m_nItemType = 0;
		Reset(AttireTle.EAvtPart.AVTMAX);
	}
	
	void ItemType_HasGet()
	{
		m_nItemType = 1;
		Reset(AttireTle.EAvtPart.AVTMAX);
	}
	
	void ItemType_NoGet()
	{
		m_nItemType = 2;
		Reset(AttireTle.EAvtPart.AVTMAX);
	}
	
	/// <summary>
	/// The active filter's button has its collider disabled so it cannot be pressed again; the
	/// others stay pressable.
	/// </summary>
	void RefreshItemTypeButton()
	{
		for(int i = 0; i < m_ItemType_List.Count; ++i)
		{
			if(m_nItemType == i)
			{
				m_ItemType_List[i].GetComponent<BoxCollider>().enabled = false;
			}
			else
			{
				m_ItemType_List[i].GetComponent<BoxCollider>().enabled = true;
			}
			m_ItemType_List[i].SetActive(false);
			m_ItemType_List[i].SetActive(true);
		}
	}
	
	// Prize
	void GetPrize()
	{
		// Sends the claim for the current entry; on result 2 the reply's type and param drive
		// which reward popup appears.
		Singleton<AttrireDepotHelper>.InStance().OnAskGetSalePrize(m_CurAttire.nItemID, 
				(ret) => 
		 		{
			 		int nRetCode = (int)ret["result"];
					if(nRetCode == 2)
					{
						int dbId = (int)ret["cloth"];
						int type = (int)ret["type"];
						int param = (int)ret["param"];
						
						switch((EAttireAchieveRw)type)
						{
						case EAttireAchieveRw.EAAR_TYPE_GEM:
							{
								ItemDesc tempItem = new ItemDesc();
								tempItem.type = 2;
								// Gem and money popups use item types 2 and 1 with the amount in
								// param.
								tempItem.FillParam(param, 0);
								GameData.ShowItemGet(tempItem);
							}
							break;
						case EAttireAchieveRw.EAAR_TYPE_MONEY:
							{
								ItemDesc tempItem = new ItemDesc();
								tempItem.type = 1;
								tempItem.FillParam(param, 0);
								GameData.ShowItemGet(tempItem);
							}
							break;
						case EAttireAchieveRw.EAAR_TYPE_POWERMAX:
							{
								GetItemWindow.Item_Get tempInfo; 
								tempInfo = new GetItemWindow.Item_Get();
								tempInfo.eType = GetItemWindow.EItemType.MaxPower;
								tempInfo.nID = 0;
								tempInfo.nNum = param;
								
								Base.GetInit().m_GetItemWindow.SetActive(true);
								Base.GetInit().m_GetItemWindow.SendMessage("Add", tempInfo, 
										SendMessageOptions.DontRequireReceiver);
							}
							break;
							
						default:
							break;
						}

						// Refreshing the prize line after a claim shows the claimed state and
						// disables the button.
						RefreshSalePrize();
					}
					else
					{
						GameData.ShowNotice(nRetCode);
					}
				}
		);
	}
	
	// 来源标记: -1:非正常进入,0:素材街道,1:波波岛,2:世界地图,3:试装间
	void SetSource(int nSrc)
	{
		m_nSrc = nSrc;
	}
	
	void Close()
	{
		// The loading cover runs 1.3 seconds and EventFun fires at 1.25, so the swap happens while
		// the cover is still up.
		SmallLoading.GetInit().Open(1.3f, false, true);
		
		Invoke("EventFun", 1.25f);
	}
	
	void EventFun()
	{
		HideAll();
		this.gameObject.SetActive(false);
		// Only sources 2 and 3 reopen a window; any other source just hides the depot.
		if(m_nSrc == 2)
		{
			Base.GetInit().m_WorldMapWindow.SetActive(true);
			Base.GetInit().m_WorldMapWindow.SendMessage("Reset", 
					SendMessageOptions.DontRequireReceiver);
			Base.GetInit().SendMessage("ChangeLevel", 
					SendMessageOptions.DontRequireReceiver);
		}
		else if(m_nSrc == 3)
		{
			Base.GetInit().m_Girl.SetActive(true);
			Base.GetInit().m_ChangeClothing.SetActive(true);
			Base.GetInit().m_ChangeClothing.SendMessage("BackingOut", 
						SendMessageOptions.DontRequireReceiver);
		}
	}
}
