/*
 * Refresh_MapSwitchFlag shows the child object exactly when GameData.m_bShow_MapSwitchFlag is set.
 */
using UnityEngine;

public class NewbieArrow : MonoBehaviour 
{
	public GameObject	m_Child_Obj;

	void Refresh_MapSwitchFlag()
	{
		if(GameData.m_bShow_MapSwitchFlag)
		{
			m_Child_Obj.SetActive(true);
		}
		else
		{
			m_Child_Obj.SetActive(false);
		}
	}
}
