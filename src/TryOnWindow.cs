/*
 * Fills the try-on window for one attire ID: its name and one level marker, or a blank label and
 * no markers when the ID is not found.
 */
using UnityEngine;
using System.Collections.Generic;

//试穿窗口

public class TryOnWindow : MonoBehaviour {
	public GameObject m_Name_Label;
	public List<GameObject> m_Lv_List = new List<GameObject>();

	void SetAttireID(int nID){

		AttireTle AttireTle_Info = Singleton<AttireTleHelper>.InStance().FindAttireTle(nID);
		if(null == AttireTle_Info)
		{
			m_Name_Label.GetComponent<UILabel>().text = string.Empty;
			for(int i = 0; i < m_Lv_List.Count; i++){
				m_Lv_List[i].SetActive(false);
			}
			return;
		}

		m_Name_Label.GetComponent<UILabel>().text = AttireTle_Info.strName;
		for(int i = 0; i < m_Lv_List.Count; i++){
			// Marker i stands for level i+1, so nLv 3 lights only m_Lv_List[2]. A level of 0 or
			// above the list count lights none.
			if( (uint)(i+1) == AttireTle_Info.nLv){
				m_Lv_List[i].SetActive(true);
			}
			else{
				m_Lv_List[i].SetActive(false);
			}
		}
	}
}
