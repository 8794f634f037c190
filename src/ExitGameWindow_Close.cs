/*
 * On click, sends ScaleEnd to the exit window held by Base.
 */
using UnityEngine;

public class ExitGameWindow_Close : MonoBehaviour {

	private void OnClick()
	{
		GameObject UI = GameObject.FindWithTag("UI");
		UI.GetComponent<Base>().m_ExitGameWindow.SendMessage("ScaleEnd", SendMessageOptions.DontRequireReceiver);
	}
}
