/*
 * Button on another player's counter that asks the counter window to buy the slot at m_nIndex.
 */
using UnityEngine;

public class OtherPlayerCounter_Buy : MonoBehaviour {

	public int m_nIndex = 0;
	
	void OnClick()
	{
		GameObject baseObj = GameObject.FindWithTag("UI");
		baseObj.GetComponent<Base>().m_OtherPlayerCounter.SendMessage("Buy", m_nIndex, SendMessageOptions.DontRequireReceiver );
	}
}
