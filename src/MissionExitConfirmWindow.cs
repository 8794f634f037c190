/*
 * Asks whether to leave the dialogue and, on confirm, returns to the screen the dialogue came
 * from. Reset receives the type from the dialogue window. Exit_Confirm opens a loading overlay and
 * calls Close 1.25 s later. Close shows the world map (and sends ChangeLevel) or the theme list,
 * then clears and hides the dialogue.
 */
using UnityEngine;

public class MissionExitConfirmWindow : MonoBehaviour
{
	public GameObject m_Title_Label;
	EUI_Type m_eType;
	// Use this for initialization
	void Start ()
	{
		m_Title_Label.GetComponent<UILabel>().text = "确定要退出任务吗？";
	}
	
	void Reset(EUI_Type eType)
	{
		m_eType = eType;
	}
	
	void Close()
	{
		GameObject obj = GameObject.FindWithTag("UI");
		
		// For any other type, Close returns early and all windows stay as they are.
		switch (m_eType)
		{
		case EUI_Type.MissionChange:
			obj.GetComponent<Base>().m_WorldMapWindow.SetActive(true);
			obj.GetComponent<Base>().m_WorldMapWindow.SendMessage("Reset",SendMessageOptions.DontRequireReceiver);
			obj.SendMessage("ChangeLevel",SendMessageOptions.DontRequireReceiver);
			break;
		case EUI_Type.Theme:
			obj.GetComponent<Base>().m_Attire_Theme.SetActive(true);
			obj.GetComponent<Base>().m_Attire_Theme.SendMessage("Reset",SendMessageOptions.DontRequireReceiver);
			break;
		default:
			return;
		}
		obj.GetComponent<Base>().m_Mission.SendMessage("HideAll",SendMessageOptions.DontRequireReceiver);
		obj.GetComponent<Base>().m_Mission.SetActive(false);
		
		
		gameObject.SetActive(false);
	}
	
	void Exit_Confirm()
    {
		SmallLoading.GetInit().Open(1.3f,false,true);
		Invoke("Close",1.25f);
    }
}
