/*
 * Click handler that sends ExecGaming with a count of 0 to the game window.
 */
using UnityEngine;

public class Gaming_Play : MonoBehaviour {

	void OnClick () 
    {
        GameObject baseObj = GameObject.FindWithTag("UI");
        baseObj.GetComponent<Base>().m_GamingWindow.SendMessage("ExecGaming", 0, SendMessageOptions.DontRequireReceiver);
	}
}
