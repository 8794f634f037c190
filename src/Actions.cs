/*
 * Click handlers that switch between UI screens. Each OnClick finds the object tagged "UI"
 * (WorldMapToChange uses Base.GetInit() instead) and takes window references from its Base
 * component. It switches off the screens being left, switches on the next ones and sends them
 * messages by name, such as Reset with an AvtData outfit, a background number or an EUI_Type mode.
 * With DontRequireReceiver, a misspelled message name or a missing handler fails silently, so
 * names must match the receiving scripts exactly.
 */
using UnityEngine;

public class ShopRefitWindow_Open : MonoBehaviour {

	void OnClick(){
		GameObject objUI = GameObject.FindWithTag("UI");
		objUI.GetComponent<Base>().m_Aide.SetActive(false);
		objUI.GetComponent<Base>().m_AinShop.SetActive(false);
		objUI.GetComponent<Base>().m_AinShop_Scene.SetActive(false);
		objUI.GetComponent<Base>().m_ShopRefitWindow.SetActive(true);
		// Reset is sent after SetActive(true), so the refit window is already on when it
		// reinitialises.
		objUI.GetComponent<Base>().m_ShopRefitWindow.SendMessage("Reset",SendMessageOptions.DontRequireReceiver);
	
	}
}




public class TakePicture : MonoBehaviour {

	void OnClick(){
		GameObject objUI = GameObject.FindWithTag("UI");
		// The clothing screen gets Take_Picture before the picture window is shown and reset.
		objUI.GetComponent<Base>().m_ChangeClothing.SendMessage("Take_Picture",SendMessageOptions.DontRequireReceiver);
		objUI.GetComponent<Base>().m_Take_Pic.SetActive(true);
		objUI.GetComponent<Base>().m_Take_Pic.SendMessage("Reset",SendMessageOptions.DontRequireReceiver);
	}
}





public class WeekTaxis_Close : MonoBehaviour {

	void OnClick(){
		GameObject objUI = GameObject.FindWithTag("UI");
		objUI.GetComponent<Base>().m_Girl.SendMessage("HideAll",SendMessageOptions.DontRequireReceiver);
		objUI.GetComponent<Base>().m_Girl.SetActive(false);
		objUI.GetComponent<Base>().m_WeekTaxis.SendMessage("Close",SendMessageOptions.DontRequireReceiver);
		
	}
}


public class WeekTaxis_Open : MonoBehaviour {

	/// <summary>
	/// Chooses which attire window is closed here, and is passed on to m_WeekTaxis's Reset.
	/// </summary>
	public EUI_Type m_eType;
	void OnClick(){
		GameObject objUI = GameObject.FindWithTag("UI");
		// Only Beauty and Display close a window; any other type closes none but still opens
		// m_WeekTaxis.
		if (m_eType == EUI_Type.Beauty){
			objUI.GetComponent<Base>().m_Attire_Beauty.SetActive(false);
		}else if (m_eType == EUI_Type.Display){
			objUI.GetComponent<Base>().m_Attire_Display.SetActive(false);
		}
		// Every slot is 0 here, eyes, mouth and tattoo included, unlike WorldMapToChange, which
		// keeps the player's face parts.
		AvtData avtData = new AvtData();
		avtData.nHair_ID = 0;  //发型
		avtData.nCoat_ID = 0;		//外套
		avtData.nUpDress_ID = 0;	//上衣
		avtData.nDownDress_ID = 0;	//下装
		avtData.nOnePieceDress_ID = 0;	//连体衣
		avtData.nStocking_ID = 0;	//袜子
		avtData.nShoes_ID = 0; 	//鞋子
		avtData.nDeck_Head_ID = 0;	//头饰
		avtData.nDeck_Ear_ID = 0;	//耳饰
		avtData.nDeck_Neck_ID = 0;	//颈饰
		avtData.nDeck_Hand_ID = 0;	//手饰
		avtData.nDeck_Middle_ID = 0;	//腰饰
		avtData.nDeck_Leg_ID = 0;	//腿饰
		avtData.nDeck_Other_ID = 0;	//身饰
		avtData.nDeck_Bag_ID = 0;	//背包
		
		avtData.nEye_ID = 0; 		//眼睛
		avtData.nMouth_ID = 0;	//嘴巴
		avtData.nTattoo_ID = 0;	//纹身
		objUI.GetComponent<Base>().m_Girl.SetActive(true);
		// m_Girl is switched on before Reset, then gets background 2 and HideGirl.
		objUI.GetComponent<Base>().m_Girl.SendMessage("Reset",avtData,SendMessageOptions.DontRequireReceiver);
		objUI.GetComponent<Base>().m_Girl.SendMessage("Change_BG",2,SendMessageOptions.DontRequireReceiver);
		objUI.GetComponent<Base>().m_Girl.SendMessage("HideGirl",SendMessageOptions.DontRequireReceiver);
		objUI.GetComponent<Base>().m_WeekTaxis.SetActive(true);
		objUI.GetComponent<Base>().m_WeekTaxis.SendMessage("Reset",m_eType,SendMessageOptions.DontRequireReceiver);
		
	}	


	
}



public class WorldMapToAttireMagic : MonoBehaviour {
	void OnClick () {
		GameObject objUI = GameObject.FindWithTag("UI");
		objUI.GetComponent<Base>().m_WorldMapWindow.SetActive(false);
		// DeleteLevel goes to the UI root object itself, not to a window.
		objUI.SendMessage("DeleteLevel",SendMessageOptions.DontRequireReceiver); 
		objUI.GetComponent<Base>().m_SuperfluityWindow.SetActive(false);
		objUI.GetComponent<Base>().m_AttireMagicScene.SetActive(true);
		objUI.GetComponent<Base>().m_AttireMagicScene.SendMessage("Reset",SendMessageOptions.DontRequireReceiver);
		objUI.GetComponent<Base>().m_AttireMagicWindow.SetActive(true);
		objUI.GetComponent<Base>().m_AttireMagicWindow.SendMessage("Reset",SendMessageOptions.DontRequireReceiver);
		// Cover_Next goes to the cover only after both attire magic objects are active and reset.
		objUI.GetComponent<Base>().m_Cover_AttireMagic.SendMessage("Cover_Next",SendMessageOptions.DontRequireReceiver);

	}
}

public class WorldMapToBeauty : MonoBehaviour {
		void OnClick () {
		}
}



public class WorldMapToChange : MonoBehaviour {

	void OnClick () {
		
		// Invoke calls EventFun by name 1.25 s after SmallLoading.Open(1.3f, ...); renaming the
		// method breaks this without any error.
		SmallLoading.GetInit().Open(1.3f, false, true);
		Invoke("EventFun", 1.25f);

	}
	
	void EventFun(){
		
		Base.GetInit().m_WorldMapWindow.SetActive(false);
		Base.GetInit().SendMessage("DeleteLevel",SendMessageOptions.DontRequireReceiver); 
		AvtData avtData = new AvtData();
		avtData.nHair_ID = 0;  //发型
		avtData.nCoat_ID = 0;		//外套
		avtData.nUpDress_ID = 0;	//上衣
		avtData.nDownDress_ID = 0;	//下装
		avtData.nOnePieceDress_ID = 0;	//连体衣
		avtData.nStocking_ID = 0;	//袜子
		avtData.nShoes_ID = 0; 	//鞋子
		avtData.nDeck_Head_ID = 0;	//头饰
		avtData.nDeck_Ear_ID = 0;	//耳饰
		avtData.nDeck_Neck_ID = 0;	//颈饰
		avtData.nDeck_Hand_ID = 0;	//手饰
		avtData.nDeck_Middle_ID = 0;	//腰饰
		avtData.nDeck_Leg_ID = 0;	//腿饰
		avtData.nDeck_Other_ID = 0;	//身饰
		avtData.nDeck_Bag_ID = 0;	//背包
		
		// Face parts come from PlayerHelper while every clothing slot is 0.
		avtData.nEye_ID = Singleton<PlayerHelper>.InStance().mEyes; 		//眼睛
		avtData.nMouth_ID = Singleton<PlayerHelper>.InStance().mMouth;	//嘴巴
		avtData.nTattoo_ID = Singleton<PlayerHelper>.InStance().mAdorn;	//纹身
		Base.GetInit().m_Girl.SetActive(true);
		Base.GetInit().m_Girl.SendMessage("Reset",avtData,SendMessageOptions.DontRequireReceiver); 
		// Background 1 and ShowGirl here, against background 2 and HideGirl in WeekTaxis_Open.
		Base.GetInit().m_Girl.SendMessage("Change_BG",1,SendMessageOptions.DontRequireReceiver); 
		Base.GetInit().m_Girl.SendMessage("ShowGirl",SendMessageOptions.DontRequireReceiver); 
		Base.GetInit().m_ChangeClothing.SetActive(true);
		// The clothing screen opens in FreeChange mode.
		Base.GetInit().m_ChangeClothing.SendMessage("Reset",EUI_Type.FreeChange,SendMessageOptions.DontRequireReceiver); 
		
	}
	
}


public class WorldMapToLotteryWindow : MonoBehaviour {

	void OnClick () {
		GameObject objUI = GameObject.FindWithTag("UI");
		objUI.GetComponent<Base>().m_LotteryCoilWindow.SetActive(true);
		objUI.GetComponent<Base>().m_WorldMapWindow.SetActive(false);
		// The lottery window is shown before the map is hidden and DeleteLevel is sent.
		objUI.SendMessage("DeleteLevel",SendMessageOptions.DontRequireReceiver); 
		
	}
	
}
