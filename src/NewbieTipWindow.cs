/*
 * A tip window: Reset puts the given text in its label, and Close hides it.
 */
using UnityEngine;

public class NewbieTipWindow : MonoBehaviour {
	
	public GameObject m_Label_Info;
	
	void Reset(string strText){
		
		m_Label_Info.GetComponent<UILabel>().text = strText;
	}
	
	void Close(){
		
		gameObject.SetActive(false);
	}
}
