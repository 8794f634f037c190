/*
 * One row of the weekly ranking. SetIndex records the rank and shows its badge, and SetData stores
 * the entry and labels it with that rank. SelectOne opens the entry's detail in the week window
 * and dresses the girl in its outfit. Call SetIndex first, because SetData reads m_nIndex.
 */
using UnityEngine;

//榜单元素

public class User_Element_Week : MonoBehaviour {

	public GameObject m_NameLabel;
	public GameObject m_1st_Obj;
	public GameObject m_2nd_Obj;
	public GameObject m_3rd_Obj;
	public GameObject m_4th_Obj;
	private WeekTaxisWindow.TaxisData m_Data = new WeekTaxisWindow.TaxisData();
	private int m_nIndex;

	void SetData(WeekTaxisWindow.TaxisData data){
		m_Data = data;
		m_NameLabel.GetComponent<UILabel>().text = string.Format("No.{0}", m_nIndex);
	}

	/// <summary>
	/// Ranks 1 to 3 show their own badge. Every other value, including 0 and anything above 3,
	/// shows m_4th_Obj.
	/// </summary>
	void SetIndex(int nIndex){
		m_nIndex = nIndex;
		if(m_nIndex == 1){
			m_1st_Obj.SetActive(true);
			m_2nd_Obj.SetActive(false);
			m_3rd_Obj.SetActive(false);
			m_4th_Obj.SetActive(false);
		}else if(m_nIndex == 2){
			m_1st_Obj.SetActive(false);
			m_2nd_Obj.SetActive(true);
			m_3rd_Obj.SetActive(false);
			m_4th_Obj.SetActive(false);
		}else if(m_nIndex == 3){
			m_1st_Obj.SetActive(false);
			m_2nd_Obj.SetActive(false);
			m_3rd_Obj.SetActive(true);
			m_4th_Obj.SetActive(false);
		}else{
			m_1st_Obj.SetActive(false);
			m_2nd_Obj.SetActive(false);
			m_3rd_Obj.SetActive(false);
			m_4th_Obj.SetActive(true);
		}
	}

	void SelectOne(){
		GameObject UI = GameObject.FindWithTag("UI");
		// The entry is passed in first; SetState 1 then hides the menu layer and shows the detail
		// layer.
		UI.GetComponent<Base>().m_WeekTaxis.SendMessage("SetAttire", m_Data,SendMessageOptions.DontRequireReceiver);
		UI.GetComponent<Base>().m_WeekTaxis.SendMessage("SetState", 1,SendMessageOptions.DontRequireReceiver);
		UI.GetComponent<Base>().m_Girl.SendMessage("HideAll",SendMessageOptions.DontRequireReceiver);
		ClothingResManager.GetInit().ClearAllAssetBundle(true);
		UI.GetComponent<Base>().m_Girl.SendMessage("Reset", m_Data.avtData, SendMessageOptions.DontRequireReceiver);
		UI.GetComponent<Base>().m_Girl.SendMessage("ShowGirl",SendMessageOptions.DontRequireReceiver);
	}
}
