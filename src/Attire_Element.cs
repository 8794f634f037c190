/*
 * Shows one clothing item in a list with its icon, name, level marker and index, and opens the
 * item details window for it when selected. SetAttireID stores the ID that SelectOne later passes
 * to the AttireInfoWindow Reset.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 服装预览单位
/// </summary>
public class Attire_Element : MonoBehaviour
{
	public GameObject m_Index_Label;

	int m_nID;

	public GameObject m_IconObj;
	public GameObject m_Label_Name;

	public List<GameObject> m_Lv_List = new List<GameObject>();
	
	void SetAttireID(int nID)
	{
		m_nID = nID;

		GameObject src = GameObject.FindWithTag("GameData");
		UIAtlas atlas = null;
		string strSprite = string.Empty;
		src.GetComponent<GameData>().GetClothingAtlas(m_nID,out atlas,out strSprite);

		m_IconObj.GetComponent<UISprite>().atlas = atlas;
		m_IconObj.GetComponent<UISprite>().spriteName = strSprite;

		AttireTle data = Singleton<AttireTleHelper>.InStance().FindAttireTle(m_nID);
		
		//显示色阶数
		for(int i = 0;i<m_Lv_List.Count;i++)
		{
			// A missing table row hides every level marker and clears the name instead of failing.
			if(data != null && (uint)(i+1) == data.nLv)
			{
				m_Lv_List[i].SetActive(true);
			}
			else
			{
				m_Lv_List[i].SetActive(false);
			}
		}

		if(data == null)
		{
			m_Label_Name.GetComponent<UILabel>().text = string.Empty;
		}
		else
		{
			m_Label_Name.GetComponent<UILabel>().text = data.strName;
		}
	}	

	void SelectOne()
	{
		GameObject src = GameObject.FindWithTag("UI");
		src.GetComponent<Base>().m_AttireInfo.SetActive(true);
		// The details window is activated before Reset is sent so that it receives the ID.
		src.GetComponent<Base>().m_AttireInfo.SendMessage("Reset",m_nID,SendMessageOptions.DontRequireReceiver);
	}
	
	void SetIndex(int nIndex)
	{
		m_Index_Label.GetComponent<UILabel>().text = string.Format("{0}",nIndex);
	}
}
