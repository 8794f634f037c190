/*
 * Shell of the friend window. Reset shows its menu and sends it an empty list, SetFriendData
 * forwards received data to the menu, and Close hides the menu and deactivates the window 0.45
 * seconds later, counted down in Update.
 */
using UnityEngine;
using System.Collections.Generic;

public class FriendWindow : MonoBehaviour {
	
	public GameObject m_Menu_BG;
	
	private List<SCLadyShopInfo> m_Data = new List<SCLadyShopInfo>();
	
	//-------------------------------------------------
	
	void Update() {
		
		Close_Delay();
	}
	
	//-------------------------------------------------
	
	private float m_ftCloseDelay = -1.0f;
	
	/// <summary>
	/// Counts m_ftCloseDelay down, where -1 means no close is pending. Once it drops below 0, it
	/// returns to -1 and the window deactivates.
	/// </summary>
	void Close_Delay(){
		if (m_ftCloseDelay >= 0) {
			m_ftCloseDelay -= Time.deltaTime;
			
			if (m_ftCloseDelay < 0) {
				m_ftCloseDelay = -1.0f;
				
				gameObject.SetActive(false);
			}
		}
	}
	
	//------------------------------------------------

	void Reset(){
		m_Menu_BG.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);
		m_Menu_BG.SendMessage("Show", SendMessageOptions.DontRequireReceiver);
		
		m_Data.Clear();
		m_Menu_BG.SendMessage("SetFriendList", m_Data, SendMessageOptions.DontRequireReceiver);
	}
	
	//------------------------------------------------
	
	void SetFriendData(List<SCLadyShopInfo>  data)
	{
		m_Data = data;
		
		m_Menu_BG.SendMessage("SetFriendData", m_Data, SendMessageOptions.DontRequireReceiver);
	}
	
	//-------------------------------------------------
	
	void Close() {
		// While a close is already in progress, repeat calls are ignored.
		if(m_ftCloseDelay >= 0)
		{
			return;
		}
		m_Menu_BG.SendMessage("Hide", SendMessageOptions.DontRequireReceiver);
		m_ftCloseDelay = 0.45f;
	}
	
	//-------------------------------------------------
}
