/*
 * On click, hides the main window, clears and hides the girl, then shows the start window and
 * sends it Reset.
 */
using UnityEngine;

public class MainToTitle : MonoBehaviour {
	
	void OnClick()
    {
        GameObject UI_Obj = GameObject.FindWithTag("UI");
        UI_Obj.GetComponent<Base>().m_MainWindow.SetActive(false);

        // HideAll is sent while the girl is still active, so the message is delivered.
        UI_Obj.GetComponent<Base>().m_Girl.SendMessage("HideAll", SendMessageOptions.DontRequireReceiver);
        UI_Obj.GetComponent<Base>().m_Girl.SetActive(false);

        UI_Obj.GetComponent<Base>().m_StartWindow.SetActive(true);
        UI_Obj.GetComponent<Base>().m_StartWindow.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);
	}
}
