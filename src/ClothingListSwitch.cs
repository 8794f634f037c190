/*
 * A tab button whose click tells the clothing list to reload with this button's part.
 */
using UnityEngine;

public class ClothingListSwitch : MonoBehaviour
{
	public AttireTle.EAvtPart m_Part;

	void Start()
	{

	}

	void OnClick()
	{
		GameObject ui = GameObject.FindWithTag("UI");
		ui.GetComponent<Base>().m_ClothingList.SendMessage("Reset", m_Part, SendMessageOptions.DontRequireReceiver);
	}
}
