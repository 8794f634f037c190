/*
 * Displays one ranking row: SetIndex writes the rank label and shows a marker for the top three,
 * and SetTaxisData fills in the name and score labels.
 */
using UnityEngine;

public class ScoreTaxis_Element : MonoBehaviour {
	
	private int m_nIndex;
	
	public GameObject m_Index_Label;
	public GameObject m_Name_Label;
	public GameObject m_Score_Label;
	
	public GameObject m_1st_Obj;
	public GameObject m_2nd_Obj;
	public GameObject m_3rd_Obj;
	
	void SetIndex( int nIndex ) {
		m_nIndex = nIndex;
		
		// All three markers are cleared first, so that only the one matching the new rank stays
		// visible.
		m_1st_Obj.SetActive(false);
		m_2nd_Obj.SetActive(false);
		m_3rd_Obj.SetActive(false);
		
		m_Index_Label.GetComponent<UILabel>().text = string.Format("{0}", m_nIndex );
		
		// Ranks 1, 2 and 3 each turn on their own marker; any other rank leaves all markers
		// hidden.
		switch ( m_nIndex ) {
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
	
	void SetTaxisData( WeekTaxisWindow.TaxisData data ) {
		m_Name_Label.GetComponent<UILabel>().text = string.Format("{0}", data.strName );
		m_Score_Label.GetComponent<UILabel>().text = string.Format("{0}", data.nScore );
	}
	
	void SelectOne() {
	}
}
