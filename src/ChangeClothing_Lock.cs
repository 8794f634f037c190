/*
 * On click, opens the newbie tip window with a fixed notice.
 */
using UnityEngine;

public class ChangeClothing_Lock : MonoBehaviour 
{
	void OnClick()
	{
		GameObject UI = GameObject.FindWithTag("UI");
		UI.GetComponent<Base>().m_NewbieTipWindow.SetActive( true );
		UI.GetComponent<Base>().m_NewbieTipWindow.SendMessage( "Reset", "这个，不能用哦～～", SendMessageOptions.RequireReceiver );
	}
}
