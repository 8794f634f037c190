/*
 * Click handler that asks the game window, found through the UI root, to run EnterCurMode.
 */
using UnityEngine;

public class Gaming_Enter : MonoBehaviour {

	void OnClick () 
    {
        GameObject baseObj = GameObject.FindWithTag("UI");
        baseObj.GetComponent<Base>().m_GamingWindow.SendMessage("EnterCurMode", SendMessageOptions.DontRequireReceiver);
	}
}
