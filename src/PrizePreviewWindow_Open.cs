/*
 * On click, activates the prize preview, tells it to Reset from the player's current mission and
 * advances the change-attire cover.
 */
using UnityEngine;

public class PrizePreviewWindow_Open : MonoBehaviour
{
	void OnClick ()
	{
		GameObject ui=GameObject.FindWithTag("UI");
		ui.GetComponent<Base>().m_PrizePreviewWindow.SetActive(true);
		ui.GetComponent<Base>().m_PrizePreviewWindow.SendMessage("Reset",SendMessageOptions.DontRequireReceiver);
		
		ui.GetComponent<Base>().m_Cover_ChangeAttire.SendMessage("Cover_Next",SendMessageOptions.DontRequireReceiver);
	}
}
