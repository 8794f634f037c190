/*
 * One friend row: SetFriendData stores the entry and shows its name in the label.
 */
using UnityEngine;

public class Friend_Element : MonoBehaviour {

	private SCLadyShopInfo m_Data = new SCLadyShopInfo();
	
	public GameObject m_NameLabel;
	
	void SetFriendData(SCLadyShopInfo data)
	{
		m_Data = data;
		m_NameLabel.GetComponent<UILabel>().text = m_Data.name;
	}
	
	void SelectOne()
	{
	}
}
