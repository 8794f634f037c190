/*
 * Button handler that activates the mission tip window and then sends it Reset with the configured
 * panel type.
 */
using UnityEngine;

public class MissionTip_Open : MonoBehaviour {
	
	public EUI_Type m_eType = EUI_Type.MissionChange;
	
	void OnClick(){
		
		GameObject baseObj = GameObject.FindWithTag("UI");
		baseObj.GetComponent<Base>().m_MissionTipWindow.SetActive(true);
		baseObj.GetComponent<Base>().m_MissionTipWindow.SendMessage("Reset", m_eType, SendMessageOptions.DontRequireReceiver);
	}
}
