/*
 * Draws one ranking row. SetIndex, called once when the row is created, writes the row's position
 * and shows a medal object for positions 1 to 3. SetData writes the name and score and shows the
 * grade badge that Common.MissionEvaLvByScore picks for the score.
 */
using UnityEngine;

public class MissionTaxis_Element : MonoBehaviour
{
	int m_nIndex;

	public GameObject m_Index_Label;
	public GameObject m_Name_Label;
	public GameObject m_Score_Label;
	
	public GameObject m_Score_S;
	public GameObject m_Score_A;
	public GameObject m_Score_B;
	public GameObject m_Score_C;
	public GameObject m_Score_F;
	
	public GameObject m_1st_Obj;
	public GameObject m_2nd_Obj;
	public GameObject m_3rd_Obj;
	
	
	void SetIndex(int nIndex)
	{
		m_nIndex = nIndex;
		m_1st_Obj.SetActive(false);
		m_2nd_Obj.SetActive(false);
		m_3rd_Obj.SetActive(false);
		
		m_Index_Label.GetComponent<UILabel>().text = string.Format("{0}",m_nIndex);
		
		switch (m_nIndex)
		{
		case 1:
			m_1st_Obj.SetActive(true);
			break;
		case 2:
			m_2nd_Obj.SetActive(true);
			break;
		case 3:
			m_3rd_Obj.SetActive(true);
			break;
		default:
			break;
		}
	}
	
	void SetData(LadiesMissionScore data)
	{
		m_Name_Label.GetComponent<UILabel>().text = string.Format("{0}",data.name);
		m_Score_Label.GetComponent<UILabel>().text = string.Format("{0}",data.score);
		
		EMissionEvaLV eLv = Common.MissionEvaLvByScore(data.score);
		// All badges are hidden first, so a row reused for new data never shows two at once; a
		// grade outside the five cases shows none.
		m_Score_S.SetActive(false);
		m_Score_A.SetActive(false);
		m_Score_B.SetActive(false);
		m_Score_C.SetActive(false);
		m_Score_F.SetActive(false);
		
		switch (eLv)
		{
		case EMissionEvaLV.EMISSIONEVA_LV_S:
			m_Score_S.SetActive(true);
			break;
		case EMissionEvaLV.EMISSIONEVA_LV_A:
			m_Score_A.SetActive(true);
			break;
		case EMissionEvaLV.EMISSIONEVA_LV_B:
			m_Score_B.SetActive(true);
			break;
		case EMissionEvaLV.EMISSIONEVA_LV_C:
			m_Score_C.SetActive(true);
			break;
		case EMissionEvaLV.EMISSIONEVA_LV_F:
			m_Score_F.SetActive(true);
			break;
		default:
			break;
		}
	}
	
	void SelectOne()
	{
	}
}
