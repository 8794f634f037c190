/*
 * On click, hides the message center and shows the world map, activating it before Reset, then
 * asks the UI root to run ChangeLevel.
 */
using UnityEngine;

public class MessageCenter_Close : MonoBehaviour 
{

	void OnClick()
    {
        GameObject UI_Obj = GameObject.FindWithTag("UI");

        UI_Obj.GetComponent<Base>().m_MessageCenter.SetActive(false);

        UI_Obj.GetComponent<Base>().m_WorldMapWindow.SetActive(true);
        UI_Obj.GetComponent<Base>().m_WorldMapWindow.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);
        UI_Obj.SendMessage("ChangeLevel", SendMessageOptions.DontRequireReceiver);
	}
}
