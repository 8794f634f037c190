/*
 * Enables the button's collider only once the player's max active point reaches this mission's
 * point ID.
 */
using UnityEngine;

public class NewbieButton : MonoBehaviour 
{
	public int	m_nMissionID;

	void RefreshNewbie () 
	{
		int nMissionPointID = GameData.MissionID_To_MissionPointID(m_nMissionID);
		if(nMissionPointID <= (int)Singleton<PlayerHelper>.InStance().nMaxActivePoint)
		{
			GetComponent<BoxCollider>().enabled = true;
		}
		else
		{
			GetComponent<BoxCollider>().enabled = false;
		}
		
		// Toggling off and then on reruns OnDisable and OnEnable on the object's components.
		gameObject.SetActive(false);
		gameObject.SetActive(true);
	}
}
