/*
 * Handles the display-contest entry screen. Close swaps it back to the match entry window and
 * reports leaving the scene to StatAgent. Display_Join hides it and opens the clothing changer
 * with a girl model whose clothing and accessory IDs are all 0.
 */
using UnityEngine;
using LitJson;

public class DisplayWindow : MonoBehaviour 
{
	private void Reset()
	{
	}

	private void Close()
	{
		GameObject objUI = GameObject.FindWithTag("UI");
		objUI.GetComponent<Base>().m_Attire_Display.SetActive(false);
		objUI.GetComponent<Base>().m_MatchEntryWindow.SetActive(true);
		objUI.GetComponent<Base>().m_MatchEntryWindow.SendMessage("Reset",SendMessageOptions.DontRequireReceiver);

		// 进行宝选赛结果统计
        StatAgent.QuitScene("Xuanbaosai");
	}

	private void Display_Join()
	{
		// The type is set to Display here, and the same value goes to the clothing window's Reset
		// below.
		EUI_Type eDisplayType = EUI_Type.Display;

		GameObject objUI = GameObject.FindWithTag("UI");

		if( eDisplayType == EUI_Type.Beauty )
		{
			objUI.GetComponent<Base>().m_Attire_Beauty.SetActive(false);
		}
		else if( eDisplayType == EUI_Type.Display )
		{
			objUI.GetComponent<Base>().m_Attire_Display.SetActive(false);
		}

		objUI.GetComponent<Base>().m_ChangeClothing.SetActive(true);
		objUI.GetComponent<Base>().m_ChangeClothing.SendMessage("Reset",eDisplayType,SendMessageOptions.DontRequireReceiver);

		// All clothing slots start at 0, while the eye, mouth and tattoo IDs come from the player,
		// so the model keeps the player's face.
		AvtData Data;
		Data = new AvtData();
		Data.nHair_ID = 0;
		Data.nCoat_ID = 0;
		Data.nUpDress_ID = 0;
		Data.nDownDress_ID = 0;
		Data.nOnePieceDress_ID = 0;
		Data.nStocking_ID = 0;
		Data.nShoes_ID = 0;
		Data.nDeck_Head_ID = 0;
		Data.nDeck_Ear_ID = 0;
		Data.nDeck_Neck_ID = 0;
		Data.nDeck_Hand_ID = 0;
		Data.nDeck_Middle_ID = 0;
		Data.nDeck_Leg_ID = 0;
		Data.nDeck_Other_ID = 0;
		Data.nDeck_Bag_ID = 0;

		Data.nEye_ID = Singleton<PlayerHelper>.InStance().mEyes; 
		Data.nMouth_ID = Singleton<PlayerHelper>.InStance().mMouth; 
		Data.nTattoo_ID = Singleton<PlayerHelper>.InStance().mAdorn; 
		
		objUI.GetComponent<Base>().m_Girl.SetActive(true);
		// Reset loads this avatar data before the background and ShowGirl messages follow.
		objUI.GetComponent<Base>().m_Girl.SendMessage("Reset",Data,SendMessageOptions.DontRequireReceiver);
		objUI.GetComponent<Base>().m_Girl.SendMessage("Change_BG",2,SendMessageOptions.DontRequireReceiver);
		objUI.GetComponent<Base>().m_Girl.SendMessage("ShowGirl",SendMessageOptions.DontRequireReceiver);

	}
}
