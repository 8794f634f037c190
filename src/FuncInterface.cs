/*
 * Button handlers that move between the shop, aide, refit and attire-magic windows through the
 * Base component on the object tagged UI. Close buttons broadcast ScaleEnd down a window's
 * hierarchy. Openers deactivate the windows being left, activate the target and send it Reset.
 */
using UnityEngine;
using Mono.Xml;
using LitJson;

public class Aide_Close :MonoBehaviour
{
	void OnClick()
	{
		GameObject ui = GameObject.FindWithTag("UI");
		ui.GetComponent<Base>().m_Aide.BroadcastMessage("ScaleEnd",SendMessageOptions.DontRequireReceiver);
		// After the aide closes, the shop hierarchy gets RefreshNewbie.
		ui.GetComponent<Base>().m_AinShop.BroadcastMessage("RefreshNewbie",SendMessageOptions.DontRequireReceiver);
	}
}

public class Aide_Open :MonoBehaviour
{
	/// <summary>
	/// Acts on press-down rather than on click, so the switch happens before the button is
	/// released.
	/// </summary>
	void OnPress(bool isDown)
	{
		if(isDown)
		{
			GameObject ui = GameObject.FindWithTag("UI");
			ui.GetComponent<Base>().m_Aide.SetActive(false);
			ui.GetComponent<Base>().m_AinShop.SetActive(false);
			ui.GetComponent<Base>().m_AinShop_Scene.SetActive(false);
			ui.GetComponent<Base>().m_ShopRefitWindow.SetActive(true);
			ui.GetComponent<Base>().m_ShopRefitWindow.SendMessage("Reset",SendMessageOptions.DontRequireReceiver);
		}
	}
}



public class AttireMagicToClothingList:MonoBehaviour
{
	void OnClick()
	{
		GameObject ui = GameObject.FindWithTag("UI");
		ui.GetComponent<Base>().m_ClothingList.SetActive(true);
		// SetCounterIndex is sent before Reset, and Reset gets AVTMAX as its part, so the list
		// already holds the counter index when it resets.
		ui.GetComponent<Base>().m_ClothingList.SendMessage("SetCounterIndex", -2,SendMessageOptions.DontRequireReceiver);
		ui.GetComponent<Base>().m_ClothingList.SendMessage("Reset",AttireTle.EAvtPart.AVTMAX,SendMessageOptions.DontRequireReceiver);
		ui.GetComponent<Base>().m_AttireMagicScene.SetActive(false);
		ui.GetComponent<Base>().m_AttireMagicWindow.SetActive(false);
		ui.GetComponent<Base>().m_Cover_AttireMagic.SendMessage("Cover_Next",SendMessageOptions.DontRequireReceiver);
	}
}

public class AttireMagic_GetPrize:MonoBehaviour
{
	void OnClick()
	{
		GameObject ui = GameObject.FindWithTag("UI");
		// The confirm window is closed before GetPrize is sent to the magic window.
		ui.GetComponent<Base>().m_AttireMagicConfirm.BroadcastMessage("ScaleEnd",SendMessageOptions.DontRequireReceiver);
		ui.GetComponent<Base>().m_AttireMagicWindow.SendMessage("GetPrize",SendMessageOptions.DontRequireReceiver);
	}
}

public class AttireMagic_ToMagic:MonoBehaviour
{
	void OnClick()
	{
		GameObject ui = GameObject.FindWithTag("UI");

		ui.GetComponent<Base>().m_AttireMagicWindow.SendMessage("ToMagic",SendMessageOptions.DontRequireReceiver);
		// As in AttireMagicToClothingList, the attire-magic cover gets Cover_Next after the action
		// is sent.
		ui.GetComponent<Base>().m_Cover_AttireMagic.SendMessage("Cover_Next",SendMessageOptions.DontRequireReceiver);
	}
}
