/*
 * Stays visible while this mission's point is beyond the player's max active point, and hides once
 * that point is reached.
 */
using UnityEngine;

public class NewbieTip : MonoBehaviour 
{
	public int	m_nMissionID;

	void RefreshNewbie () 
	{
		int nMissionPointID = GameData.MissionID_To_MissionPointID(m_nMissionID);
		if(nMissionPointID <= (int)Singleton<PlayerHelper>.InStance().nMaxActivePoint)
		{
			gameObject.SetActive(false);
		}
		else
		{
			gameObject.SetActive(true);
		}
	}
	
	void OnClick()
	{
		GameObject obj1 = GameObject.FindWithTag("UI");
		// Toggling the window off and on restarts it before Reset passes the unlock message built
		// from m_nMissionID.
		obj1.GetComponent<Base>().m_AchieveTipWindow.SetActive(false);
		obj1.GetComponent<Base>().m_AchieveTipWindow.SetActive(true);
		obj1.GetComponent<Base>().m_AchieveTipWindow.SendMessage("Reset", string.Format("到达第 {0} 关之后解锁", m_nMissionID), SendMessageOptions.DontRequireReceiver);
	}
}
