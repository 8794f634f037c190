/*
 * On click, forwards m_nProgress to the activity window's PrizeView, which ignores -1.
 */
using UnityEngine;

public class ActivePrizeWindow_Open : MonoBehaviour {

	public int m_nProgress = -1;

	void OnClick()
	{
        GameObject _base = GameObject.FindWithTag("UI");

        _base.GetComponent<Base>().m_ActiveWindow.SendMessage("PrizeView", m_nProgress, SendMessageOptions.DontRequireReceiver);
	}
}
