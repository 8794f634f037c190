/*
 * Shows the message list as a pool of 50 row objects under m_PosObj, laid out top-down in one
 * column with spacing m_ftVSpace. Start fixes the list origin, sends the scroll limits to other
 * components on this object through SendMessage, then creates the rows and fills them. OnEnable
 * refills the rows from GameData.m_MessageCenter each time the panel is shown. The scroll range
 * grows with the message count beyond four visible rows.
 */
using UnityEngine;
using System.Collections.Generic;

public class MessageCenter : MonoBehaviour
{
	public GameObject m_Element_Prefab;
	public GameObject m_PosObj;
	
	float m_ftMinTop;
	float m_ftMaxTop;
	float m_ftDest_Y;
	float m_ftLeft = -470;
	float m_ftTop = 450;
	float m_ftVSpace = 220;
	int m_nElementNum = 50;
	int m_nElementNumPerPage = 4;
	
	List<GameObject> m_ElementList = new List<GameObject>();
	
	// Use this for initialization
	void Start ()
	{
		// All layout values are multiplied by the same factor: m_ftTop 450 becomes about 0.469 and
		// m_ftVSpace 220 about 0.229.
		float ftLeft = m_ftLeft*0.001041667f;
		float ftTop = m_ftTop * 0.001041667f;
		float ftVSpace = m_ftVSpace*0.001041667f;
		
		m_PosObj.transform.position = new Vector3(m_ftLeft*0.001041667f,m_ftTop*0.001041667f,0);
		
		m_ftMinTop = m_ftTop*0.001041667f;
		SendMessage("SetMinTop",m_ftMinTop,SendMessageOptions.DontRequireReceiver);
		
		m_ftDest_Y = m_ftTop*0.001041667f;
		SendMessage("SetDest_Y",m_ftDest_Y,SendMessageOptions.DontRequireReceiver);
		
		for (int i=0;i<m_nElementNum;i++)
		{
			GameObject obj = GameObject.Instantiate(m_Element_Prefab,new Vector3(ftLeft,ftTop,0),Quaternion.identity) as GameObject;
			obj.transform.parent = m_PosObj.transform;
			ftTop -= ftVSpace;
			
			m_ElementList.Add(obj);
		}
		
		RefreshElement();
	}
	
	void OnEnable()
	{
		RefreshElement();
	}
	
	void Reset()
	{
	}
	
	void RefreshElement()
	{
		List<LadiesTidings> Data = new List<LadiesTidings>();
		for (int i=0;i<GameData.m_MessageCenter.Count;i++)
		{
			Data.Add(GameData.m_MessageCenter[i]);
		}
		// Reversing the copy puts the last entry of the source list in the first row; only the
		// first 50 entries after reversing get a row.
		Data.Reverse();
		// With 10 messages this gives 0.469 + 0.229 * (10 - 4) ≈ 1.844. With 4 or fewer the result
		// falls below m_ftMinTop and is clamped, so the list does not scroll.
		m_ftMaxTop = m_ftMinTop + (m_ftVSpace*0.001041667f*(Data.Count - m_nElementNumPerPage));
		if (m_ftMaxTop < m_ftMinTop)
		{
			m_ftMaxTop = m_ftMinTop;
		}
		SendMessage("SetMaxTop",m_ftMaxTop,SendMessageOptions.DontRequireReceiver);
		
		for(int i=0;i<m_ElementList.Count;i++)
		{
			if (i >= Data.Count)
			{
				m_ElementList[i].SetActive(false);
			}
			else
			{
				m_ElementList[i].SetActive(true);
				m_ElementList[i].SendMessage("SetData",Data[i],SendMessageOptions.DontRequireReceiver);
			}
		}
	}
}
