/*
 * Shows one of three action buttons for the map point at GameData.m_nCurPoint. Reset selects the
 * right-side object, hides all three buttons, then lets Show_Girl_UI activate the matching one, so
 * at most one stays active; with no mission point found, all stay hidden.
 */
using UnityEngine;

public class Girl_Status : MonoBehaviour {

	public GameObject m_Normal_Obj;
	public GameObject m_Switch_Last_Obj;
	public GameObject m_Switch_Next_Obj;
	
	public GameObject m_Left_Obj;
	public GameObject m_Right_Obj;

	// Use this for initialization
	void Reset ()
	{   
		Girl_Right();
		Hide_Girl_UI();
		Show_Girl_UI();
	} 

	void Girl_Left()
	{
		m_Left_Obj.SetActive(true);
		m_Right_Obj.SetActive(false);
	}
	
	void Girl_Right()
	{ 
		m_Left_Obj.SetActive(false);
		m_Right_Obj.SetActive(true);
	}
	
	void Show_Girl_UI()
	{   
		MissionPoint kMp = Singleton<MapHelper>.InStance().FindMapMissionPoint(GameData.m_nCurPoint);
		if(kMp!=null)
		{
			// Mission id 0 is a map switch: a destination above the current map shows the next
			// button, one below shows the last button, and an equal one shows neither.
			if(kMp.nMissionID == 0)
			{
				//切换地图
				//如果一样。不显示
				if(kMp.nToWhere == kMp.nMap)	
				return ;
				
				//右边
				if(kMp.nToWhere > kMp.nMap )
				{
					m_Switch_Next_Obj.SetActive(true);
				}
				//左边 ok
				else if(kMp.nToWhere < kMp.nMap )
				{
					m_Switch_Last_Obj.SetActive(true);
				}
			}
			else
			{
				//普通的行动
				m_Normal_Obj.SetActive(true);
				m_Normal_Obj.BroadcastMessage("RefreshNewbie",SendMessageOptions.DontRequireReceiver); 
			} 
		}  
	}
	
	void Hide_Girl_UI()
	{  
		m_Normal_Obj.SetActive(false);
		m_Switch_Last_Obj.SetActive(false);
		m_Switch_Next_Obj.SetActive(false);
	} 

}
