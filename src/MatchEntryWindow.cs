/*
 * Entry menu for three contests. Close returns to the world map, sending it Reset and asking Base
 * for ChangeLevel. Each Open handler hides this menu, activates one contest window and sends it
 * Reset; the Display and Theme contests also show and reset their prize tip. Each open reports its
 * scene name to StatAgent.
 */
using UnityEngine;

public class MatchEntryWindow : MonoBehaviour {
	public GameObject m_Label_Title; 

	// Use this for initialization
	void Start ()
	{ 
		m_Label_Title.GetComponent<UILabel>().text = "换装大赛";

	}

	void Reset () 
	{
	}  
	
	void Close()
	{ 
		Base.GetInit().m_MatchEntryWindow.SetActive(false);
		Base.GetInit().m_WorldMapWindow.SetActive(true);
		Base.GetInit().m_WorldMapWindow.SendMessage("Reset",SendMessageOptions.DontRequireReceiver);
		Base.GetInit().SendMessage("ChangeLevel",SendMessageOptions.DontRequireReceiver);
		
	}
	void Beauty_Open()
	{ 
		// Base is reached here through the object tagged UI, while Close uses Base.GetInit().
		GameObject uiRoot = GameObject.FindWithTag("UI"); 

		uiRoot.GetComponent<Base>().m_MatchEntryWindow.SetActive(false);
		uiRoot.GetComponent<Base>().m_Attire_Beauty.SetActive(true);
		uiRoot.GetComponent<Base>().m_Attire_Beauty.SendMessage("Reset",SendMessageOptions.DontRequireReceiver); 

		StatAgent.EntryScene("Pingxuansai"); 
	}
	void Display_Open()
	{ 
		GameObject uiRoot = GameObject.FindWithTag("UI");

		uiRoot.GetComponent<Base>().m_MatchEntryWindow.SetActive(false);
		uiRoot.GetComponent<Base>().m_Attire_Display.SetActive(true);
		uiRoot.GetComponent<Base>().m_Attire_Display.SendMessage("Reset",SendMessageOptions.DontRequireReceiver); 
		uiRoot.GetComponent<Base>().m_PrizeTip_Display.SetActive(true);
		uiRoot.GetComponent<Base>().m_PrizeTip_Display.SendMessage("Reset",SendMessageOptions.DontRequireReceiver); 

		StatAgent.EntryScene("Xuanbaosai"); 
	}

	void Theme_Open()
	{
		GameObject uiRoot = GameObject.FindWithTag("UI");
		
		uiRoot.GetComponent<Base>().m_MatchEntryWindow.SetActive(false);
		uiRoot.GetComponent<Base>().m_Attire_Theme.SetActive(true);
		uiRoot.GetComponent<Base>().m_Attire_Theme.SendMessage("Reset",SendMessageOptions.DontRequireReceiver); 
		uiRoot.GetComponent<Base>().m_PrizeTip_Theme.SetActive(true);
		uiRoot.GetComponent<Base>().m_PrizeTip_Theme.SendMessage("Reset",SendMessageOptions.DontRequireReceiver); 
		
		// The theme contest additionally sends Cover_Next to m_Cover_To_3_Match once its windows
		// are reset.
		uiRoot.GetComponent<Base>().m_Cover_To_3_Match.SendMessage("Cover_Next",SendMessageOptions.DontRequireReceiver); 

		StatAgent.EntryScene("Zhuangbansai"); 
	}
}
