/*
 * Lays out another player's shop from SCLadyShopInfo. Reset places six visible counters in a row,
 * caps them with left and right end pieces, and loads the floor and carpet prefabs by ID.
 * RefreshData then patches one slot and its price in the stored data.
 */
using UnityEngine;
using System.Collections.Generic;

public class OtherPlayerShop : MonoBehaviour 
{
	public GameObject	m_CounterLeft;
	public GameObject	m_CounterRight;
	
	public GameObject   m_Floor_Point;
	GameObject          m_Floor_Obj;
	public GameObject   m_Carpet_Point;
	GameObject          m_Carpet_Obj;
	
	public List<GameObject>	m_CounterList = new List<GameObject>();
	SCLadyShopInfo m_Data = new SCLadyShopInfo();
	
	void Reset(SCLadyShopInfo data)
	{
		m_Data = data;
		
		uint nItemNum = 6;
		Vector3 v0 = Vector3.zero;
		float f0 = 2f;
		v0 = new Vector3(0f, -7.1f, 19f);
		// Centres six counters 2 apart: the start x is 0 − 2.5 × 2 = −5, giving −5, −3, −1, 1, 3
		// and 5.
		v0.x -= ((float)(nItemNum - 1) * 0.5f) * f0;
		for(int i = 0; i < m_CounterList.Count; i ++)
		{
			m_CounterList[i].transform.position = v0;
			v0.x += f0;

			// Counters past the sixth still get spaced along the row but are hidden.
			if(i < (int)nItemNum)
			{
				m_CounterList[i].SetActive(true);
			}
			else
			{
				m_CounterList[i].SetActive(false);
			}
		}
		
		Vector3 v1 = m_CounterList[0].transform.position;
		v1.x -= 1.35f;
		m_CounterLeft.transform.position = v1;
			
		// This index needs at least six counters in the list.
		Vector3 v2 = m_CounterList[(int)nItemNum - 1].transform.position;
		v2.x += 1.35f;
		m_CounterRight.transform.position = v2;
		
		SetFloor((uint)data.floor);
		SetCarpet((uint)data.carpet);
	}
	
	//地板
	void SetFloor(uint nID)
	{
		if(null != m_Floor_Obj)
		{
			Destroy(m_Floor_Obj);
			m_Floor_Obj = null;
		}

		// A missing prefab leaves no floor at all, because the old one is already destroyed.
		Object obj0 = Resources.Load(string.Format("shop/prefab/floor-{0}", nID));
		if(null != obj0)
		{
			m_Floor_Obj = (GameObject)Instantiate(obj0, m_Floor_Point.transform.position, m_Floor_Point.transform.rotation);
			m_Floor_Obj.transform.parent = gameObject.transform;
		}
	}
	
	//地毯
	void SetCarpet(uint nID)
	{
		if(null != m_Carpet_Obj)
		{
			Destroy(m_Carpet_Obj);
			m_Carpet_Obj = null;
		}

		Object obj0 = Resources.Load(string.Format("shop/prefab/carpet-{0}", nID));
		if(null != obj0)
		{
			m_Carpet_Obj = (GameObject)Instantiate(obj0, m_Carpet_Point.transform.position, m_Carpet_Point.transform.rotation);
			m_Carpet_Obj.transform.parent = gameObject.transform;
		}
	}

	void RefreshData(SCAddOnlineSaleResult refreshInfo)
	{
		// indx must be a valid index into both the slots and price arrays.
		m_Data.slots[refreshInfo.indx] = refreshInfo.iid;
		m_Data.price[refreshInfo.indx] = refreshInfo.price;
	}
}
