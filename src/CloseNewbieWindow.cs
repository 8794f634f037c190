/*
 * On click, broadcasts ScaleEnd to the newbie window and to every child beneath it.
 */
using UnityEngine;

public class CloseNewbieWindow : MonoBehaviour 
{
	
	void OnClick()
    {
        GameObject UI_Obj = GameObject.FindWithTag("UI");
        UI_Obj.GetComponent<Base>().m_NewbieWindow.BroadcastMessage("ScaleEnd", SendMessageOptions.DontRequireReceiver);
	}
}
