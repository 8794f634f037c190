/*
 * Loss notice for 1v1. Start sets the message. Fail_Confirm tears down the match: the tip, play
 * window, theme background, result window and both PK backdrops, each backdrop cleared with
 * HideAll first. It then returns to a reset 1v1 entry screen and opens the delay window as well.
 */
using UnityEngine;

public class OneVsOne_Fail : MonoBehaviour {
	
	public GameObject m_Label_Title; 
	
	void Start () {
		m_Label_Title.GetComponent<UILabel>().text =
			"好可惜，想不到竟然输掉了";
	}
	
	void Update () {
	
	}
	
	void Fail_Confirm(){
		GameObject objUI = GameObject.FindWithTag("UI");
		objUI.GetComponent<Base>().m_1v1_FailTip.SetActive(false);
		
		objUI.GetComponent<Base>().m_1v1_Play.SetActive(false);
		objUI.GetComponent<Base>().m_Theme_BG.SendMessage("HideAll",SendMessageOptions.DontRequireReceiver);
		objUI.GetComponent<Base>().m_Theme_BG.SetActive(false);
		objUI.GetComponent<Base>().m_1v1_Result.SetActive(false);
		objUI.GetComponent<Base>().m_PK_BG_Ain.SendMessage("HideAll",SendMessageOptions.DontRequireReceiver);
		objUI.GetComponent<Base>().m_PK_BG_Ain.SetActive(false);
		objUI.GetComponent<Base>().m_PK_BG_Other.SendMessage("HideAll",SendMessageOptions.DontRequireReceiver);
		objUI.GetComponent<Base>().m_PK_BG_Other.SetActive(false);
		
		/*  返回1v1  */
		objUI.GetComponent<Base>().m_1v1_Entry.SetActive(true);
		objUI.GetComponent<Base>().m_1v1_Entry.SendMessage("Reset",SendMessageOptions.DontRequireReceiver);
		// m_DelayWindow is shown and reset on every confirmed loss, together with the entry
		// screen.
		objUI.GetComponent<Base>().m_DelayWindow.SetActive(true);
		objUI.GetComponent<Base>().m_DelayWindow.SendMessage("Reset",SendMessageOptions.DontRequireReceiver);
	}

}
