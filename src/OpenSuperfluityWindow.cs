/*
 * On click, shows the superfluity window and sends it Reset after activation, so the message
 * arrives. It then sends Cover_Next to the attire-magic cover.
 */
using UnityEngine;

public class OpenSuperfluityWindow : MonoBehaviour {
	void OnClick()
    {
        GameObject UI_Obj = GameObject.FindWithTag("UI");

        UI_Obj.GetComponent<Base>().m_SuperfluityWindow.SetActive(true);
        UI_Obj.GetComponent<Base>().m_SuperfluityWindow.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);

        UI_Obj.GetComponent<Base>().m_Cover_AttireMagic.SendMessage("Cover_Next", SendMessageOptions.DontRequireReceiver);
	}
}
