/*
 * Runs the beauty contest entry window. Reset fetches the contest theme from the server once and
 * caches it for the title label. ToMark and Beauty_Join hide this window, reset the shared girl
 * avatar with every clothing ID set to zero, switch its background to 2, and open either the
 * marking window or the outfit-changing window in Beauty mode. Close goes back to the match entry
 * window. Ui objects are reached through the object tagged UI and its Base component.
 */
using UnityEngine;
using LitJson;

public class AttireBeautyWindow : MonoBehaviour
{
	public GameObject m_Label_Title;

	/// <summary>
	/// Set only after a successful fetch. It is an instance flag while the theme itself is stored
	/// in GameData, so a new instance fetches the theme again.
	/// </summary>
	bool m_bGetData = false;

	void Reset()
	{
		// A failed fetch leaves the flag false, so the next Reset tries again; once the theme is
		// cached it is shown without a request.
		if (!m_bGetData)
		{
			CSAskBeautyTheme cs;
			cs = new CSAskBeautyTheme();

			Singleton<UnityHttpHelper>.InStance().Post(cs, 5000, (JsonData resp) =>
			{
				int ret = (int)resp["result"];
				if (ret == 2)
				{
					int m_nBeautyTime = (int)resp["time"];
					string m_BeautyTheme = (string)resp["theme"];

					GameData.m_strAttireBeautyTheme = m_BeautyTheme;
					m_bGetData = true;

					m_Label_Title.GetComponent<UILabel>().text = GameData.m_strAttireBeautyTheme;
				}
				else
				{
					GameData.ShowNotice(ret);
				}
			});
		}
		else
		{
			m_Label_Title.GetComponent<UILabel>().text = GameData.m_strAttireBeautyTheme;
		}
	}

	void ToMark()
	{
		GameObject ui = GameObject.FindWithTag("UI");

		ui.GetComponent<Base>().m_Attire_Beauty.SetActive(false);

		// Unlike Beauty_Join, this also sets the face IDs to zero and keeps the girl hidden.
		AvtData BlankAvtData = new AvtData();
		{
			//头发
			BlankAvtData.nHair_ID = 0;

			//衣服
			BlankAvtData.nCoat_ID = 0;  //外套
			BlankAvtData.nUpDress_ID = 0;	//上衣
			BlankAvtData.nDownDress_ID = 0;	//下装

			BlankAvtData.nOnePieceDress_ID = 0;	//连衣裙

			//鞋子
			BlankAvtData.nStocking_ID = 0;//袜子
			BlankAvtData.nShoes_ID = 0;//鞋子

			//配饰
			BlankAvtData.nDeck_Head_ID = 0;		//发饰ID
			BlankAvtData.nDeck_Ear_ID = 0;			//耳环ID
			BlankAvtData.nDeck_Neck_ID = 0;		//项链ID
			BlankAvtData.nDeck_Hand_ID = 0;		//手饰ID
			BlankAvtData.nDeck_Middle_ID = 0;		//腰饰ID
			BlankAvtData.nDeck_Leg_ID = 0;			//腿饰ID
			BlankAvtData.nDeck_Other_ID = 0;		//特殊饰品ID
			BlankAvtData.nDeck_Bag_ID = 0;			//包包ID

			//面部特征
			BlankAvtData.nEye_ID = 0;
			BlankAvtData.nMouth_ID = 0;
			BlankAvtData.nTattoo_ID = 0;
		}

		ui.GetComponent<Base>().m_Girl.SetActive(true);
		ui.GetComponent<Base>().m_Girl.SendMessage("Reset", BlankAvtData, SendMessageOptions.DontRequireReceiver);

		ui.GetComponent<Base>().m_Girl.SendMessage("Change_BG", 2, SendMessageOptions.DontRequireReceiver);
		ui.GetComponent<Base>().m_Girl.SendMessage("HideGirl", SendMessageOptions.DontRequireReceiver);

		ui.GetComponent<Base>().m_Attire_Mark.SetActive(true);
		ui.GetComponent<Base>().m_Attire_Mark.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);
	}

	void Beauty_Join()
	{
		EUI_Type eType = EUI_Type.Beauty;

		//隐藏主界面
		GameObject ui = GameObject.FindWithTag("UI");
		if (eType == EUI_Type.Beauty)
		{
			ui.GetComponent<Base>().m_Attire_Beauty.SetActive(false);
		}
		else if (eType == EUI_Type.Display)
		{
			ui.GetComponent<Base>().m_Attire_Display.SetActive(false);
		}

		//修改装扮
		ui.GetComponent<Base>().m_ChangeClothing.SetActive(true);
		// The outfit screen is reset with the Beauty type before the avatar is rebuilt below.
		ui.GetComponent<Base>().m_ChangeClothing.SendMessage("Reset", eType, SendMessageOptions.DontRequireReceiver);

		// Clothing is cleared, but the face keeps the player's own eyes, mouth and adornment from
		// PlayerHelper, and the girl is then shown.
		AvtData BlankAvtData = new AvtData();
		{
			//头发
			BlankAvtData.nHair_ID = 0;

			//衣服
			BlankAvtData.nCoat_ID = 0;		//外套
			BlankAvtData.nUpDress_ID = 0;	//上衣
			BlankAvtData.nDownDress_ID = 0;	//下装

			BlankAvtData.nOnePieceDress_ID = 0;	//连衣裙

			//鞋子
			BlankAvtData.nStocking_ID = 0;//袜子
			BlankAvtData.nShoes_ID = 0;//鞋子

			//配饰
			BlankAvtData.nDeck_Head_ID = 0;		//发饰ID
			BlankAvtData.nDeck_Ear_ID = 0;			//耳环ID
			BlankAvtData.nDeck_Neck_ID = 0;		//项链ID
			BlankAvtData.nDeck_Hand_ID = 0;		//手饰ID
			BlankAvtData.nDeck_Middle_ID = 0;		//腰饰ID
			BlankAvtData.nDeck_Leg_ID = 0;			//腿饰ID
			BlankAvtData.nDeck_Other_ID = 0;		//特殊饰品ID
			BlankAvtData.nDeck_Bag_ID = 0;			//包包ID

			//面部特征
			BlankAvtData.nEye_ID = Singleton<PlayerHelper>.InStance().mEyes;
			BlankAvtData.nMouth_ID = Singleton<PlayerHelper>.InStance().mMouth;
			BlankAvtData.nTattoo_ID = Singleton<PlayerHelper>.InStance().mAdorn;
		}

		ui.GetComponent<Base>().m_Girl.SetActive(true);
		ui.GetComponent<Base>().m_Girl.SendMessage("Reset", BlankAvtData, SendMessageOptions.DontRequireReceiver);

		ui.GetComponent<Base>().m_Girl.SendMessage("Change_BG", 2, SendMessageOptions.DontRequireReceiver);
		ui.GetComponent<Base>().m_Girl.SendMessage("ShowGirl", SendMessageOptions.DontRequireReceiver);
	}

	void Close()
	{
		GameObject ui = GameObject.FindWithTag("UI");

		ui.GetComponent<Base>().m_Attire_Beauty.SetActive(false);

		ui.GetComponent<Base>().m_MatchEntryWindow.SetActive(true);
		ui.GetComponent<Base>().m_MatchEntryWindow.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);

		// Reports the scene exit to StatAgent after the window switch.
		StatAgent.QuitScene("Pingxuansai");
	}
}
