/*
 * Shows the daily exchange details. Start sets fixed captions, and each enable fills the prize and
 * requirement slots from DailyExchangeHelper's theme and need lists, sending each shown slot its
 * attire ID through SetAttireID.
 */
using UnityEngine;

public class ExchangeDetailWindow : MonoBehaviour {

	//-------------------------------------------------
	
	public GameObject m_TitleLabel;
	public GameObject m_CloseLabel;
	public GameObject m_TextLabel_0;
	public GameObject m_TextLabel_1;
	
	public System.Collections.Generic.List<GameObject> m_Require_List = new System.Collections.Generic.List<GameObject>();
	public System.Collections.Generic.List<GameObject> m_Prize_List = new System.Collections.Generic.List<GameObject>();
	
	//-------------------------------------------------
	
	// Use this for initialization
	void Start () {
		m_TitleLabel.GetComponent<UILabel>().text = "兑换详情";
		m_CloseLabel.GetComponent<UILabel>().text = "关闭";
		
		m_TextLabel_0.GetComponent<UILabel>().text = "收集全下面的这些衣物：";
		m_TextLabel_1.GetComponent<UILabel>().text = "可以领取以下奖励：";
	}
	
	//-------------------------------------------------
	
	void OnEnable() {
		// Slots beyond the list length are hidden. With 5 slots and 3 theme IDs, slots 0 to 2 are
		// shown and slots 3 and 4 are hidden; IDs beyond the slot count are not displayed.
		for(int i=0; i<m_Prize_List.Count; i++)
		{
			if(i >= DailyExchangeHelper.InStance().mExchangeTheme.Count)
			{
				m_Prize_List[i].SetActive(false);
			}
			else
			{
				m_Prize_List[i].SetActive(true);
				m_Prize_List[i].SendMessage("SetAttireID", DailyExchangeHelper.InStance().mExchangeTheme[i], SendMessageOptions.DontRequireReceiver);
			}
		}
		
		// Requirement slots follow the same rule, using the need list.
		for(int i=0; i<m_Require_List.Count; i++)
		{
			if(i >= DailyExchangeHelper.InStance().mExchangeNeed.Count)
			{
				m_Require_List[i].SetActive(false);
			}
			else
			{
				m_Require_List[i].SetActive(true);
				m_Require_List[i].SendMessage("SetAttireID", DailyExchangeHelper.InStance().mExchangeNeed[i], SendMessageOptions.DontRequireReceiver);
			}
		}
	}
	
	//-------------------------------------------------
}
