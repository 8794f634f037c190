/*
 * Shows owned attire for one body part as a horizontally paged grid. Start builds a fixed set of
 * element slots under m_PosObj, twelve per page in four columns, adds a frame for each full page,
 * and then loads data. Reset switches the part, rewinds to page one and reloads. GetData fills one
 * slot per owned entry, hides the rest and counts pages. DragEvent accumulates horizontal drag,
 * PressEvent turns the page on release, and Update either follows the drag or eases m_PosObj
 * toward the current page's target.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class ClothingDepotWindow : MonoBehaviour {
	
	private AttireTle.EAvtPart			m_Part;
	public GameObject 					m_Element_Prefab;
	public GameObject 					m_Frame_Prefab;
	public GameObject 					m_PosObj;
	public GameObject 					m_PageLabel;

	/// <summary>
	/// Accumulated drag in world units. Above 0.01 in size it makes Update track the finger
	/// directly; PressEvent resets it only when it passes that threshold.
	/// </summary>
	private float 						m_ftDragDistance;

	private List<AttireInst>			m_ClothingData = new List<AttireInst>();
	private List<GameObject>			m_ElementList = new List<GameObject>();
	private List<GameObject>			m_FrameList = new List<GameObject>();

	private float 						m_ftLeft = -210f;
	private float 						m_ftTop = 250f;
	private float 						m_ftHSpace = 106f;
	private float 						m_ftVSpace = 180f;
	private float 						m_ftFrameLeft = -220f;
	private float 						m_ftFrameTop = 200f;

	/// <summary>
	/// Hard cap on slots: entries beyond the 100th are never shown. With 12 per page, Start makes 8
	/// frames, and slots 96 to 99 fall on a ninth page with no frame.
	/// </summary>
	private int 						m_nElementNum = 100;
	private int 						m_nElementNumPerPage = 12;

	private Vector3 					m_vDestPos = Vector3.zero;
	private int 						m_nCurPageNum = 1;
	private int 						m_nMaxPageNum = 1;

	void Start () {
		float left = m_ftLeft * 0.001041667f;
		float top = m_ftTop * 0.001041667f;
		float hspace = m_ftHSpace * 0.001041667f;
		float vspace = m_ftVSpace * 0.001041667f;
		float frameLeft = m_ftFrameLeft * 0.001041667f;
		float frameTop = m_ftFrameTop * 0.001041667f;
		int nIndex = 0;
		m_PosObj.transform.position = new Vector3(m_ftLeft * 0.001041667f, m_ftTop * 0.001041667f, 0.0f);
		m_vDestPos = m_PosObj.transform.position;
		for( int i = 0; i < m_nElementNum; i++)
		{
			// Column is nIndex%4 and row is nIndex/4, giving a 4x3 page; for example, nIndex 5
			// lands at column 1, row 1.
			GameObject element = (GameObject)Instantiate(m_Element_Prefab, new Vector3(left+(nIndex%4)*hspace, top-(nIndex/4)*vspace, 0.0f), Quaternion.identity);
			element.transform.parent = m_PosObj.transform;
			m_ElementList.Add(element);
			nIndex++;
			if( m_nElementNumPerPage == nIndex)
			{
				nIndex = 0;
				GameObject frame = (GameObject)Instantiate(m_Frame_Prefab, new Vector3(frameLeft, frameTop, 0.0f), Quaternion.identity);
				frame.transform.parent = m_PosObj.transform;
				m_FrameList.Add(frame);
				// This page step is the same one PressEvent uses, so page targets stay aligned
				// with the built pages.
				frameLeft += 1.1250004f;
				left += 1.1250004f;
			}
		}
		GetData();		
	}

	void Update () {
		Vector3 pos = m_PosObj.transform.position;
		if( Mathf.Abs(m_ftDragDistance) > 0.01f)
		{
			pos = m_vDestPos;
			pos.x += m_ftDragDistance;
		}
		else
		{
			// With no active drag, the grid eases toward the page target at 3 units per second.
			pos = Vector3.MoveTowards(pos, m_vDestPos, Time.deltaTime * 3.0f);
		}
		m_PosObj.transform.position = pos;
	}

	void Reset(AttireTle.EAvtPart part)
	{
		m_Part = part;
		m_PosObj.transform.position = new Vector3(m_ftLeft * 0.001041667f, m_ftTop * 0.001041667f, 0.0f);
		m_vDestPos = m_PosObj.transform.position;
		GetData();
		BroadcastMessage("RefreshNewbie", SendMessageOptions.DontRequireReceiver);
	}

	void GetData()
	{
		m_ClothingData.Clear();

		// HEADDRESS collects eight part lists into one grid, in this fixed order; any other part
		// uses only its own list.
		if( m_Part == AttireTle.EAvtPart.HEADDRESS)
		{
			AttireInst[] data;
			data = Singleton<AttrireDepotHelper>.InStance().FindAttireTypeDepot(AttireTle.EAvtPart.HEADDRESS);
			for( int i=0; i<data.Length; i++)
			{
				if( data[i].nID > 0)
				{
					m_ClothingData.Add(data[i]);
				}
			}
			data = Singleton<AttrireDepotHelper>.InStance().FindAttireTypeDepot(AttireTle.EAvtPart.EARRINGS);
			for( int i=0; i<data.Length; i++)
			{
				if( data[i].nID > 0)
				{
					m_ClothingData.Add(data[i]);
				}
			}
			data = Singleton<AttrireDepotHelper>.InStance().FindAttireTypeDepot(AttireTle.EAvtPart.NECKLACE);
			for( int i=0; i<data.Length; i++)
			{
				if( data[i].nID > 0)
				{
					m_ClothingData.Add(data[i]);
				}
			}
			data = Singleton<AttrireDepotHelper>.InStance().FindAttireTypeDepot(AttireTle.EAvtPart.BRACELET);
			for( int i=0; i<data.Length; i++)
			{
				if( data[i].nID > 0)
				{
					m_ClothingData.Add(data[i]);
				}
			}
			data = Singleton<AttrireDepotHelper>.InStance().FindAttireTypeDepot(AttireTle.EAvtPart.WAISTDEC);
			for( int i=0; i<data.Length; i++)
			{
				if( data[i].nID > 0)
				{
					m_ClothingData.Add(data[i]);
				}
			}
			data = Singleton<AttrireDepotHelper>.InStance().FindAttireTypeDepot(AttireTle.EAvtPart.ANKLET);
			for( int i=0; i<data.Length; i++)
			{
				if( data[i].nID > 0)
				{
					m_ClothingData.Add(data[i]);
				}
			}
			data = Singleton<AttrireDepotHelper>.InStance().FindAttireTypeDepot(AttireTle.EAvtPart.SPECIAL);
			for( int i=0; i<data.Length; i++)
			{
				if( data[i].nID > 0)
				{
					m_ClothingData.Add(data[i]);
				}
			}
			data = Singleton<AttrireDepotHelper>.InStance().FindAttireTypeDepot(AttireTle.EAvtPart.BAG);
			for( int i=0; i<data.Length; i++)
			{
				if( data[i].nID > 0)
				{
					m_ClothingData.Add(data[i]);
				}
			}
		}
		else
		{
			AttireInst[] data = Singleton<AttrireDepotHelper>.InStance().FindAttireTypeDepot(m_Part);
			for( int i=0; i<data.Length; i++)
			{
				if( data[i].nID > 0)
				{
					m_ClothingData.Add(data[i]);
				}
			}
		}

		for( int i=0; i<m_ElementList.Count; i++)
		{
			if( i >= m_ClothingData.Count)
			{
				m_ElementList[i].SetActive(false);
			}
			else
			{
				m_ElementList[i].SetActive(true);
				m_ElementList[i].SendMessage("SetClothingData", m_ClothingData[i],SendMessageOptions.DontRequireReceiver);
			}
		}

		// Pages are rounded up: 13 entries give 2 pages, and 0 entries give 0, which is then
		// clamped to 1. Only the first m_nMaxPageNum frames stay active.
		if( m_ClothingData.Count % m_nElementNumPerPage == 0)
		{
			m_nMaxPageNum = m_ClothingData.Count / m_nElementNumPerPage;
		}
		else
		{
			m_nMaxPageNum = m_ClothingData.Count / m_nElementNumPerPage + 1;
		}
		if( m_nMaxPageNum < 1)
		{
			m_nMaxPageNum = 1;
		}
		// The page number resets here, but m_PosObj is not moved; Start and Reset place it before
		// calling GetData.
		m_nCurPageNum = 1;
		PageNumInfo info = new PageNumInfo();
		info.nCurPage = m_nCurPageNum;
		info.nMaxPage = m_nMaxPageNum;
		m_PageLabel.SendMessage("SetPage", info, SendMessageOptions.DontRequireReceiver);

		for( int i=0; i<m_FrameList.Count; i++)
		{
			if( i < m_nMaxPageNum)
			{
				m_FrameList[i].SetActive(true);
			}
			else
			{
				m_FrameList[i].SetActive(false);
			}
		}
	}

	void DragEvent(Vector2 delta)
	{
		// The pixel delta is divided by screen height, so a given finger movement gives a similar
		// world offset at any resolution.
		m_ftDragDistance += delta.x / Screen.height * 2.0f;
	}

	void PressEvent(bool isDown)
	{
		if( !isDown)
		{
			// A leftward release advances one page and a rightward release goes back one. At
			// either end the drag is still zeroed while the target stays put, so Update eases the
			// grid back.
			if( m_ftDragDistance < -0.01f)
			{
				m_ftDragDistance = 0.0f;
				if( m_nCurPageNum < m_nMaxPageNum)
				{
					m_nCurPageNum++;
					m_vDestPos.x -= 1.1250004f;
				}
			}
			else if( m_ftDragDistance > 0.01f)
			{
				m_ftDragDistance = 0.0f;
				if( m_nCurPageNum > 1)
				{
					m_nCurPageNum--;
					m_vDestPos.x += 1.1250004f;
				}
			}
			PageNumInfo info = new PageNumInfo();
			info.nCurPage = m_nCurPageNum;
			info.nMaxPage = m_nMaxPageNum;
			m_PageLabel.SendMessage("SetPage", info, SendMessageOptions.DontRequireReceiver);
		}
	}
}
