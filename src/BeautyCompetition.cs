/*
 * Button handlers for the beauty contest screens. Each one finds the object tagged UI on click and
 * works the enter and leave confirm windows held by its Base component. Closing broadcasts
 * ScaleEnd down the window's hierarchy, and opening the enter window also sends it Reset. The
 * world-map button hides the leave confirm, background and contest UI, shows and resets the world
 * map, then asks the UI object to ChangeLevel.
 */
using UnityEngine;
using Mono.Xml;
using LitJson;

public class BeautyEnterClose :MonoBehaviour
{
	void OnClick()
	{
		GameObject ui = GameObject.FindWithTag("UI");
		ui.GetComponent<Base>().m_Beauty_Enter_Confirm.BroadcastMessage("ScaleEnd",SendMessageOptions.DontRequireReceiver);
	}
}

public class BeautyEnterOpen :MonoBehaviour
{
	void OnClick()
	{
		GameObject ui = GameObject.FindWithTag("UI");
		ui.GetComponent<Base>().m_Beauty_Enter_Confirm.SetActive(true);
		ui.GetComponent<Base>().m_Beauty_Enter_Confirm.SendMessage("Reset",SendMessageOptions.DontRequireReceiver);
	}
}

public class BeautyLeaveClose :MonoBehaviour
{
	void OnClick()
	{
		GameObject ui = GameObject.FindWithTag("UI");
		ui.GetComponent<Base>().m_Beauty_Leave_Confirm.BroadcastMessage("ScaleEnd",SendMessageOptions.DontRequireReceiver);
	}
}

public class BeautyLeaveOpen :MonoBehaviour
{
	void OnClick()
	{
		GameObject ui = GameObject.FindWithTag("UI");
		ui.GetComponent<Base>().m_Beauty_Leave_Confirm.SetActive(true);
	}
}

public class BeautyToWorldMap :MonoBehaviour
{
	void OnClick()
	{
		GameObject ui = GameObject.FindWithTag("UI");
		ui.GetComponent<Base>().m_Beauty_Leave_Confirm.SetActive(false);
		ui.GetComponent<Base>().m_Beauty_BG.SetActive(false);
		ui.GetComponent<Base>().m_Beauty_UI.SetActive(false);
		ui.GetComponent<Base>().m_WorldMapWindow.SetActive(true);
		ui.GetComponent<Base>().m_WorldMapWindow.SendMessage("Reset",SendMessageOptions.DontRequireReceiver);
		ui.SendMessage("ChangeLevel",SendMessageOptions.DontRequireReceiver);
	}
}
