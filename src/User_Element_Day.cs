/*
 * One row of the daily ranking. Call SetIndex before SetData, because the label text is built from
 * m_nIndex when SetData runs.
 */
using UnityEngine;

//日榜单元素

public class User_Element_Day : MonoBehaviour {
	public GameObject m_NameLabel;
	private WeekTaxisWindow.TaxisData m_Data = new WeekTaxisWindow.TaxisData();
	private int m_nIndex;
	
	void SetData(WeekTaxisWindow.TaxisData data){
		m_Data = data;
		m_NameLabel.GetComponent<UILabel>().text = string.Format("No.{0}  {1}", m_nIndex, m_Data.strName);
	}
	
	void SetIndex(int nIndex){
		m_nIndex = nIndex;
	}

	/// <summary>
	/// Shows this row's outfit: the girl is hidden and cached clothing bundles are cleared. She is
	/// then reset with the row's avatar data and shown, and the day window gets the name.
	/// </summary>
	void SelectOne(){
		GameObject UI = GameObject.FindWithTag("UI");
		UI.GetComponent<Base>().m_Girl.SendMessage("HideAll",SendMessageOptions.DontRequireReceiver);
		ClothingResManager.GetInit().ClearAllAssetBundle(true);
		UI.GetComponent<Base>().m_Girl.SendMessage("Reset", m_Data.avtData, SendMessageOptions.DontRequireReceiver);
		UI.GetComponent<Base>().m_Girl.SendMessage("ShowGirl",SendMessageOptions.DontRequireReceiver);
		UI.GetComponent<Base>().m_DayTaxis.SendMessage("SetUserName", m_Data.strName,SendMessageOptions.DontRequireReceiver);
	}
}
