/*
 * Closes the beauty-salon screen on a click: hides the beauty background and panel, brings back
 * the character and clothing views, and tells each of them to restore its state. It then sends the
 * player's current eye, mouth and adornment choices to the salon helper.
 */
using UnityEngine;
using System;

using LitJson;


public class BeautyWindow_Close : MonoBehaviour 
{
    private static Action<JsonData> fw;

    void OnClick()
    {
        GameObject your_uiRoot = GameObject.FindWithTag("UI");

        your_uiRoot.GetComponent<Base>().m_Beauty_BG.SetActive(false);
        your_uiRoot.GetComponent<Base>().m_Beauty_UI.SetActive(false);
        your_uiRoot.GetComponent<Base>().m_Girl.SetActive(true);
        your_uiRoot.GetComponent<Base>().m_ChangeClothing.SetActive(true);
        your_uiRoot.GetComponent<Base>().m_ChangeClothing.SendMessage("BackingOut", SendMessageOptions.DontRequireReceiver);
        your_uiRoot.GetComponent<Base>().m_Girl.SendMessage("ShowFaceDetail", true, SendMessageOptions.DontRequireReceiver);

		Singleton<BeautySalonHelper>.InStance().OnAskChangeAvt(Singleton<PlayerHelper>.InStance().mEyes, Singleton<PlayerHelper>.InStance().mMouth, Singleton<PlayerHelper>.InStance().mAdorn, (resp) =>
			{
				// The reply's "result" field is cast to int. Any value other than 2 is passed to
				// GameData.ShowNotice, and 2 shows nothing.
				int nRet = (int)resp["result"];
				if(2 != nRet)
					GameData.ShowNotice(nRet);
			});
    }
}
