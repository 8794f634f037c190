/*
 * On click, hides the attire-magic window and its scene, shows the world map window, sends it
 * Reset, and asks the UI root to run ChangeLevel.
 */
using UnityEngine;

public class CloseAttireMagicWindow : MonoBehaviour 
{
	
	void OnClick()
    {
        GameObject UI_Obj = GameObject.FindWithTag("UI");
        UI_Obj.GetComponent<Base>().m_AttireMagicWindow.SetActive(false);
        UI_Obj.GetComponent<Base>().m_AttireMagicScene.SetActive(false);
        UI_Obj.GetComponent<Base>().m_WorldMapWindow.SetActive(true);
        // Reset is sent only after activation because SendMessage does not reach inactive objects.
        UI_Obj.GetComponent<Base>().m_WorldMapWindow.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);
        UI_Obj.SendMessage("ChangeLevel", SendMessageOptions.DontRequireReceiver);
	}
}
