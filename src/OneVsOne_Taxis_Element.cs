/*
 * One row of the 1v1 ranking: SetIndex fixes its rank number and medal once when the list is
 * built, and SetData later fills in the name and score from a ranking entry.
 */
using UnityEngine;

public class OneVsOne_Taxis_Element : MonoBehaviour
{
	public    GameObject			 m_Index_Label;
	public    GameObject			 m_Name_Label;
	public    GameObject			 m_Score_Label;
	public    GameObject			 m_1st_Obj;
	public    GameObject			 m_2nd_Obj;
	public    GameObject			 m_3rd_Obj;

	private   int					 m_nIndex;

	private void Start ()
	{
	}

	private void Update()
	{
	}
	
	private void SetIndex(int nIndex)
	{
		m_nIndex=nIndex;
		
		// All three medal objects are hidden first, so ranks above 3 show none and ranks 1 to 3
		// show exactly one.
		m_1st_Obj.SetActive(false);
		m_2nd_Obj.SetActive(false);
		m_3rd_Obj.SetActive(false);
		
		m_Index_Label.GetComponent<UILabel>().text=string.Format("{0}",m_nIndex);
		switch(m_nIndex)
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
	
	private void SetData(LadiesHeartArenaRankingScore data)
	{
		m_Name_Label.GetComponent<UILabel>().text=string.Format("{0}",data.name);
		m_Score_Label.GetComponent<UILabel>().text=string.Format("{0}",data.score);
	}
	
	private void SelectOne()
	{

	}
}
