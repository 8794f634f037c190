/*
 * When clicked, sends this object's index to the shop window object as a ShowInfoBG message.
 */
using UnityEngine;

public class AinShop_InfoBG_Switch : MonoBehaviour
{
	public int m_nIndex;

	void OnClick()
	{
		GameObject ui = GameObject.FindWithTag("UI");
		ui.GetComponent<Base>().m_AinShop.SendMessage("ShowInfoBG", m_nIndex, SendMessageOptions.DontRequireReceiver);
	}
}
