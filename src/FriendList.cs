/*
 * Builds a fixed pool of 50 list rows under m_PosObj and fills them with friend data. It tells
 * this object's own scroll handlers the bounds and position through SetMinTop, SetMaxTop,
 * SetDest_Y and ResetForce.
 */
using UnityEngine;
using System.Collections.Generic;

public class FriendList : MonoBehaviour {

	public GameObject m_Element_Prefab;
	public GameObject m_PosObj;
	
	private int m_nElementNum = 50;
	private List<GameObject> m_ElementList = new List<GameObject>();
	
	private float m_ftMinTop = 195.0f;
	private float m_ftMaxTop;
	private float m_ftVSpace = 50.0f;
	private float m_ftDest_Y;
	
	private int m_nElementNumPerPage = 8;
	
	private List<SCLadyShopInfo> m_Data = new List<SCLadyShopInfo>();
	
	void Start() {
		Vector3 pos = m_PosObj.transform.position;
		float ftVSpace = m_ftVSpace * 0.0010416670f;
		
		// Rows are stacked downward 50 × 0.0010416670 ≈ 0.052 apart and start hidden.
		for (int i = 0; i < m_nElementNum; i++) {
			GameObject tmp = (GameObject)GameObject.Instantiate(m_Element_Prefab, pos, Quaternion.identity);
			tmp.transform.parent = m_PosObj.transform;
			pos.y -= ftVSpace;
			
			m_ElementList.Add(tmp);
		}
			
		for (int i = 0; i < m_ElementList.Count; ++i) {
			m_ElementList[i].SetActive(false);
		}
		
		// Scaled only here, so SetFriendData relies on Start having run first.
		m_ftMinTop = m_ftMinTop * 0.0010416670f;
		
		SendMessage("SetMinTop", m_ftMinTop, SendMessageOptions.DontRequireReceiver);
		
		m_ftDest_Y = m_ftMinTop;
		SendMessage("SetDest_Y", m_ftDest_Y, SendMessageOptions.DontRequireReceiver);
	}
	
	private void SetFriendData(List<SCLadyShopInfo> data)
	{
		m_Data = data;
		
		m_ftDest_Y = m_ftMinTop;
		SendMessage("SetDest_Y", m_ftDest_Y, SendMessageOptions.DontRequireReceiver);
		
		SendMessage("ResetForce", SendMessageOptions.DontRequireReceiver);
		Vector3 pos = m_PosObj.transform.position;
		pos.y = m_ftDest_Y;
		m_PosObj.transform.position = pos;
		
		// The first Count rows are shown and each is sent its entry; entries past the 50th have no
		// row.
		for(int i=0; i<m_ElementList.Count; ++i)
		{
			if(i >= m_Data.Count)
			{
				m_ElementList[i].SetActive(false);
			}
			else
			{
				m_ElementList[i].SetActive(true);
				
				m_ElementList[i].SendMessage("SetFriendData", m_Data[i], SendMessageOptions.DontRequireReceiver);
			}
		}
		
		// Max top = min top + row spacing × (count − 8), raised to min top if lower. 20 friends
		// give 0.203 + 0.052 × 12 ≈ 0.828, while 8 or fewer keep it at min top.
		m_ftMaxTop = m_ftMinTop + (m_ftVSpace * 0.0010416670f) * ((float)m_Data.Count - (float)m_nElementNumPerPage);
		if(m_ftMaxTop < m_ftMinTop)
		{
			m_ftMaxTop = m_ftMinTop;
		}
		
		SendMessage("SetMaxTop", m_ftMaxTop, SendMessageOptions.DontRequireReceiver);
	}
}
