/*
 * Shows one map point's state from MapHelper and PlayerMissionHelper data. Reset loads the point
 * by m_nMissionPointID and hides it when it lies beyond the player's max active point.
 * ShowGraphByData turns on the background and grade badge. ShowPoint and HidePoint act only when
 * the ID they are passed matches this point.
 */
using UnityEngine;

public class Point : MonoBehaviour 
{
	public GameObject	m_EffectPrefab;
	public int	m_nMissionPointID;
	
	public GameObject	m_Mission_BG;
	public GameObject	m_MapSwitch_BG;
	
	public GameObject	m_S_Obj;
	public GameObject	m_A_Obj;
	public GameObject	m_B_Obj;
	public GameObject	m_C_Obj;
	public GameObject	m_F_Obj;
 
	MissionPoint	m_Data = new MissionPoint();
	
	void Reset()
	{
		m_Data = Singleton<MapHelper>.InStance().FindMapMissionPoint(m_nMissionPointID);
		if(null == m_Data) 
		{
			// With no point data, m_Data stays null and visibility is left unchanged.
			return;
		}
		
		if(m_Data.nID > (int)Singleton<PlayerHelper>.InStance().nMaxActivePoint)
		{
			gameObject.SetActive(false);
			return;
		}
		
		ShowGraphByData();
	}
	
	void ShowGraphByData()
	{
		// Mission ID 0 shows the map-switch background instead of a mission.
		if(0 == m_Data.nMissionID)
		{
			m_MapSwitch_BG.SetActive(true);
		}
		else
		{
			m_Mission_BG.SetActive(true);
			
			EMissionEvaLV LV = EMissionEvaLV.EMISSIONEVA_LV_NONE;
			MissionStatus ms = Singleton<PlayerMissionHelper>.InStance().FindMapMissionStatus(m_Data.nMissionID);
			if(null == ms)
			{
				// No status yet means no grade badge is shown.
				LV = EMissionEvaLV.EMISSIONEVA_LV_NONE;
			}
			else
			{
				LV = Common.MissionEvaLvByScore(ms.score);
			}
			
			switch(LV)
			{
			// This switch only activates a badge and never deactivates one, so HidePoint is what
			// clears earlier badges.
			case EMissionEvaLV.EMISSIONEVA_LV_S:
				{
					m_S_Obj.SetActive(true);
				}
				break;
			case EMissionEvaLV.EMISSIONEVA_LV_A:
				{
					m_A_Obj.SetActive(true);
				}
				break;
			case EMissionEvaLV.EMISSIONEVA_LV_B:
				{
					m_B_Obj.SetActive(true);
				}
				break;
			case EMissionEvaLV.EMISSIONEVA_LV_C:
				{
					m_C_Obj.SetActive(true);
				}
				break;
			case EMissionEvaLV.EMISSIONEVA_LV_F:
				{
					m_F_Obj.SetActive(true);
				}
				break;
			default:
				break;
			}
		}
	}
	
	void ShowPoint(int nID)
	{
		if(m_nMissionPointID == nID)
		{
			ShowGraphByData();
			
			//特效
			Vector3 v0 = transform.position;
			// The effect spawns one unit lower in z and is parented, so it follows the point for
			// its 3 s life.
			v0.z --;
			GameObject newObj = (GameObject)Instantiate(m_EffectPrefab, v0, Quaternion.identity);
			newObj.transform.parent = gameObject.transform;
			Destroy(newObj, 3f);
		}
	}
	
	void HidePoint(int nID)
	{
		if(m_nMissionPointID == nID)
		{
			m_Mission_BG.SetActive(false);
			m_MapSwitch_BG.SetActive(false);
			
			m_S_Obj.SetActive(false);
			m_A_Obj.SetActive(false);
			m_B_Obj.SetActive(false);
			m_C_Obj.SetActive(false);
			m_F_Obj.SetActive(false);
		}
	}
}
