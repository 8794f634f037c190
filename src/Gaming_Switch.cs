/*
 * Click handler that sends Reset with this button's configured mode to the game window, switching
 * the mode it shows.
 */
using UnityEngine;


//接口独立写在脚本里，方便查找与修改，提高效率

public class Gaming_Switch : MonoBehaviour 
{
    public EUI_Type m_eType = EUI_Type.Gaming_Gold;

	void OnClick () 
    {
        GameObject baseObj = GameObject.FindWithTag("UI");
        baseObj.GetComponent<Base>().m_GamingWindow.SendMessage("Reset", m_eType, SendMessageOptions.DontRequireReceiver);
	}
}
