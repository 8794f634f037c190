/*
 * Confirmation for going on to claim 1v1 rewards. Start sets the warning text. Confirm closes the
 * continue, prize tip and result windows, clears and hides both PK backdrops, then opens and
 * resets the prize window.
 */
using UnityEngine;

public class OneVsOne_Continue : MonoBehaviour {
	
	public GameObject m_Label_Title; 	

	void Start () {
		m_Label_Title.GetComponent<UILabel>().text =
			"一旦失败，什么奖励也得不到，真的要继续吗？";
	}
	
	void Update () {
	}
	
	void Confirm(){
		GameObject objUI = GameObject.FindWithTag("UI");
		objUI.GetComponent<Base>().m_1v1_Continue.SetActive(false);
		objUI.GetComponent<Base>().m_1v1_PrizeTip.SetActive(false);
		
		objUI.GetComponent<Base>().m_1v1_Result.SetActive(false);
		
		objUI.GetComponent<Base>().m_PK_BG_Ain.SendMessage("HideAll",SendMessageOptions.DontRequireReceiver);
		objUI.GetComponent<Base>().m_PK_BG_Ain.SetActive(false);
		objUI.GetComponent<Base>().m_PK_BG_Other.SendMessage("HideAll",SendMessageOptions.DontRequireReceiver);
		objUI.GetComponent<Base>().m_PK_BG_Other.SetActive(false);
		
		
		/*  b开始领取奖励  */
		objUI.GetComponent<Base>().m_1v1_Prize.SetActive(true);
		objUI.GetComponent<Base>().m_1v1_Prize.SendMessage("Reset",SendMessageOptions.DontRequireReceiver);

	}
}
