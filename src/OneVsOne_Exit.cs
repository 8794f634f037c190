/*
 * Quit dialog for 1v1. Start sets the question text. Confirm closes the dialog, prize and play
 * windows, clears and hides the theme background, then reopens and resets the 1v1 entry screen.
 */
using UnityEngine;

public class OneVsOne_Exit : MonoBehaviour {
	public GameObject m_Label_Title; 
	
	void Start () {
		m_Label_Title.GetComponent<UILabel>().text =
			"你确定要退出心跳1v1吗？";
	}
	
	void Update () {
	
	}
	
	void Reset(){
		
	}

	void Confirm(){
		GameObject objUI = GameObject.FindWithTag("UI");
		objUI.GetComponent<Base>().m_1v1_Exit.SetActive(false);
		objUI.GetComponent<Base>().m_1v1_Prize.SetActive(false);
		objUI.GetComponent<Base>().m_1v1_Play.SetActive(false);
		objUI.GetComponent<Base>().m_Theme_BG.SendMessage("HideAll",SendMessageOptions.DontRequireReceiver);
		objUI.GetComponent<Base>().m_Theme_BG.SetActive(false);
		
		objUI.GetComponent<Base>().m_1v1_Entry.SetActive(true);
		objUI.GetComponent<Base>().m_1v1_Entry.SendMessage("Reset",SendMessageOptions.DontRequireReceiver);
	}
	
}
