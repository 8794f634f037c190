/*
 * Turns the outfit being edited into a submission whose target is chosen by m_eType: mission
 * scoring, beauty contest entry, show-off entry, theme scoring or a PK challenge outfit. OnClick
 * first refuses an outfit with no body clothing. It then builds the avatar from GameData.m_Avt
 * plus the eye, mouth and adornment IDs held by PlayerHelper. Contest entries go through
 * JoinBeauty or Join_Flashing, which post to the server and react to the returned result code.
 * Theme scoring uses GetScore to sum per-part points from the chosen theme's tables and passes the
 * total to the transition window.
 */
using UnityEngine;
using Mono.Xml;
using LitJson;

public class ChangeGirlBG :MonoBehaviour
{
	void OnClick()
	{

	}
}

public class ChangeToScore : MonoBehaviour {

	/// <summary>
	/// Picks the branch in OnClick; a value matching none of the five handled types does nothing
	/// after the clothing check and avatar set-up.
	/// </summary>
	public EUI_Type m_eType; 

	void OnClick()
	{
		GameObject ui = GameObject.FindWithTag("UI");

		// Only the upper, lower, one-piece and coat slots count (see ClothingIsNull). If all are
		// empty, the notice window opens and a voice tip prefab, when it loads, is spawned and
		// destroyed after 5 seconds.
		if(ClothingIsNull())
		{
			ui.GetComponent<Base>().m_ConfirmWindow.SetActive(true);
			ui.GetComponent<Base>().m_ConfirmWindow.SendMessage("Reset", "不能不穿衣服哦-亲！", SendMessageOptions.DontRequireReceiver);
			UnityEngine.Object cPrefab = Resources.Load("voice/prefab/tip-0");
			if (null != cPrefab)
			{
				GameObject obj = (GameObject)Instantiate(cPrefab);
				Destroy(obj, 5f);
			}

			return;
		}

		// aAvt is taken from GameData.m_Avt; its eye, mouth and tattoo IDs are then overwritten
		// with the values held by PlayerHelper.
		AvtData aAvt = new AvtData();
		aAvt = GameData.m_Avt;
		aAvt.nEye_ID = Singleton<PlayerHelper>.InStance().mEyes; 
		aAvt.nMouth_ID = Singleton<PlayerHelper>.InStance().mMouth; 
		aAvt.nTattoo_ID = Singleton<PlayerHelper>.InStance().mAdorn; 

		if(m_eType == EUI_Type.MissionChange)
		{
			// Mission scoring needs a power of at least 4; below that the pay tip window opens in
			// its power mode and the click ends.
			if(Singleton<PlayerHelper>.InStance().GetPower() < 4)
			{
				ui.GetComponent<Base>().m_PayTipWindow.SetActive(true);
				ui.GetComponent<Base>().m_PayTipWindow.SendMessage("Reset",EUI_Type.PayTip_Power , SendMessageOptions.DontRequireReceiver);
				return;
			}

			// nID is 0 on this path; the theme branch reuses nID to carry the score.
			TransitionWindow.TransitionInfo aInfo = new TransitionWindow.TransitionInfo();
			aInfo.info = TransitionWindow.ETransitionTo.MissionScore;
			aInfo.nID = 0;

			ui.GetComponent<Base>().m_TransitionWindow.SetActive(true);

			ui.GetComponent<Base>().m_TransitionWindow.SendMessage("SetTransition",aInfo, SendMessageOptions.DontRequireReceiver);

			// Only the mission path tells the clothing window Play_Complete.
			ui.GetComponent<Base>().m_ChangeClothing.SendMessage("Play_Complete",SendMessageOptions.DontRequireReceiver);
		}
		else if(m_eType == EUI_Type.Beauty)
		{
			CSAskJoinBeautyContest reqctx = new CSAskJoinBeautyContest();
			// Only the avatar string is filled here; JoinBeauty adds uid and name from
			// PlayerHelper.
			reqctx.avt = GameData.AvtData_To_String(aAvt);

			JoinBeauty(reqctx);
		}
		else if(m_eType == EUI_Type.Display)
		{
			CSAskJoinFlashing reqctx = new CSAskJoinFlashing();
			reqctx.avt = GameData.AvtData_To_String(aAvt);
			// Show-off entries also carry the avatar score computed by GameData.
			reqctx.score = GameData.AvtData_To_Score(aAvt);
			Join_Flashing(reqctx);
		}
		else if(m_eType == EUI_Type.Theme)
		{
			// If no theme detail matches the chosen ID, the click ends with no window opened.
			int nTheme_ID = ui.GetComponent<Base>().GetOneTheme();

			CompetitionThemeDetail cpd = Singleton<CompetitionThemeTleHelper>.InStance().FindCompetTheme((uint)nTheme_ID);
				if (cpd == null)
					return;

			int nScore = GetScore(aAvt,cpd);

			TransitionWindow.TransitionInfo aInfo = new TransitionWindow.TransitionInfo();
			aInfo.info = TransitionWindow.ETransitionTo.ThemeScore;
			// The theme total travels in nID, so a GetScore result of 85 becomes nID 85.
			aInfo.nID = (uint)nScore;

			ui.GetComponent<Base>().m_TransitionWindow.SetActive(true);

			ui.GetComponent<Base>().m_TransitionWindow.SendMessage("SetTransition",aInfo, SendMessageOptions.DontRequireReceiver);
		}
		else if(m_eType == EUI_Type.PK)
		{
			// Avatar string and score are stored on ChallengeHelper before the commit call, whose
			// only argument is the callback.
			Singleton<ChallengeHelper>.InStance().mChallengeAvts = GameData.AvtData_To_String(aAvt);
			Singleton<ChallengeHelper>.InStance().mChallengeScore = GameData.AvtData_To_Score(aAvt);

			Singleton<ChallengeHelper>.InStance().OnAskCommitChalleageAvt(delegate(JsonData resp) {

				// Result 2 opens the tip window with a fixed message; every other code goes to
				// GameData.ShowNotice.
				int errcode = (int)resp["result"];

				if(errcode == 2)
				{
					Base.GetInit().m_NewbieTipWindow.SetActive(true);
					Base.GetInit().m_NewbieTipWindow.SendMessage("Reset", "形象设定成功", SendMessageOptions.DontRequireReceiver);
				}
				else
				{
					GameData.ShowNotice(errcode);
				}

			});
		}
	}

	void Join_Flashing(CSAskJoinFlashing data)
	{
		// A fresh request is built, so only avt and score come from the argument; uid and name
		// always come from PlayerHelper.
		CSAskJoinFlashing reqctx = new CSAskJoinFlashing();
		reqctx.uid = Singleton<PlayerHelper>.InStance().mUID;
		reqctx.name = Singleton<PlayerHelper>.InStance().mName;
		reqctx.avt = data.avt;
		reqctx.score = data.score;
		
		Singleton<UnityHttpHelper>.InStance().Post(reqctx, 5000, delegate (LitJson.JsonData respctx)
		{
			int iResult = (int)respctx["result"];
			DebugLogManager.Log("请求参加炫耀大赛操作结果:" + iResult);
			// Only codes 2, 12 and 19 give visible feedback here; any other result is only logged.
			if (iResult == 2)
			{
				Base.GetInit().m_NewbieTipWindow.SetActive(true);
				Base.GetInit().m_NewbieTipWindow.SendMessage("Reset", "参赛成功", SendMessageOptions.DontRequireReceiver);
			}
			else if(iResult == 12)
			{
				CueWindow.GetInit().Open("活动时间未到", true, null, null);
			}
			else if(iResult == 19)
			{
				CueWindow.GetInit().Open("您已经参加评选了", true, null, null);
			}
		});
	}
	
	
	/// <summary>
	/// Follows the same request pattern as Join_Flashing but sends no score. On result 2 it also
	/// raises the beauty-contest join-complete game event. Codes other than 2, 12 and 19 go to
	/// GameData.ShowNotice.
	/// </summary>
	void JoinBeauty(CSAskJoinBeautyContest data)
	{
		CSAskJoinBeautyContest reqctx = new CSAskJoinBeautyContest();
		reqctx.uid = Singleton<PlayerHelper>.InStance().mUID;
		reqctx.name = Singleton<PlayerHelper>.InStance().mName;
		reqctx.avt = data.avt;
		
		Singleton<UnityHttpHelper>.InStance().Post(reqctx, 5000, delegate (LitJson.JsonData respctx)
		{
			int iResult = (int)respctx["result"];
			DebugLogManager.Log("请求参加评选大赛操作结果:" + iResult);
			if (iResult == 2)
			{
				Base.GetInit().m_NewbieTipWindow.SetActive(true);
				Base.GetInit().m_NewbieTipWindow.SendMessage("Reset", "参赛成功", SendMessageOptions.DontRequireReceiver);
				Singleton<GameEventDispatcher>.InStance().OnActiveEvent(EGameActionDefine.EACTION_EVENT_BEAUTYCONTEST_JOINCOMPLETE,0,0);
			}
			else if(iResult == 12)
			{
				CueWindow.GetInit().Open("活动时间未到", true, null, null);
			}
			else if(iResult == 19)
			{
				CueWindow.GetInit().Open("您已经参加评选了", true, null, null);
			}
			else
			{
				GameData.ShowNotice(iResult);
			}
		});
	}

	/// <summary>
	/// Returns false as soon as any of the up-dress, down-dress, one-piece or coat IDs is above
	/// zero. An outfit with only shoes, stockings or accessories therefore counts as empty.
	/// Example: coat 0 and one-piece 12 returns false at the one-piece check.
	/// </summary>
	bool ClothingIsNull()
	{
		if(GameData.m_Avt.nUpDress_ID > 0)
				{
						return false;
				}
		
				if(GameData.m_Avt.nDownDress_ID > 0)
				{
						return false;
				}
		
				if(GameData.m_Avt.nOnePieceDress_ID > 0)
				{
						return false;
				}
		
				if(GameData.m_Avt.nCoat_ID > 0)
				{
						return false;
				}
		
				return true;
		
	}

	/// <summary>
	/// Sums theme points over 15 avatar parts. For each part, mCloths and mClothVal at the same
	/// EAvtPart index act as parallel arrays: the worn ID is searched in the ID array, and the
	/// first match adds the value at that index. A part whose worn ID is not listed adds nothing;
	/// eye, mouth and tattoo IDs are never scored. Example: hair 105 found at index 2 of an ID list
	/// whose values are {10, 20, 30} adds 30.
	/// </summary>
	int GetScore(AvtData avtData, CompetitionThemeDetail compe)
	{
		int nScore = 0;
		
		uint[] clothIDs = null;
		uint[] clothScores = null;
		
		clothIDs = compe.mCloths[(int)AttireTle.EAvtPart.AVTHare];
		clothScores = compe.mClothVal[(int)AttireTle.EAvtPart.AVTHare];
		// break stops a duplicated ID in one part's list from scoring twice.
		for (int i = 0; i < clothIDs.Length; i++)
		{
			if (avtData.nHair_ID == clothIDs[i])
			{
				nScore += (int)clothScores[i];
				break;
			}
		}
		
		clothIDs = compe.mCloths[(int)AttireTle.EAvtPart.AVTCoat];
		clothScores = compe.mClothVal[(int)AttireTle.EAvtPart.AVTCoat];
		for (int i = 0; i < clothIDs.Length; i++)
		{
			if (avtData.nCoat_ID == clothIDs[i])
			{ 
				nScore += (int)clothScores[i];
				break;
			}
		}
		
		
		clothIDs = compe.mCloths[(int)AttireTle.EAvtPart.AVTUpDress];
		clothScores = compe.mClothVal[(int)AttireTle.EAvtPart.AVTUpDress];
		for (int i = 0; i < clothIDs.Length; i++)
		{
			if (avtData.nUpDress_ID == clothIDs[i])
			{
				nScore += (int)clothScores[i];
				break;
			}
		}
		
		
		clothIDs = compe.mCloths[(int)AttireTle.EAvtPart.AVTDownDress];
		clothScores = compe.mClothVal[(int)AttireTle.EAvtPart.AVTDownDress];
		for (int i = 0; i < clothIDs.Length; i++)
		{
			if (avtData.nDownDress_ID == clothIDs[i])
			{
				nScore += (int)clothScores[i];
				break;
			}
		}
		
		
		
		clothIDs = compe.mCloths[(int)AttireTle.EAvtPart.AVTOnePiece];
		clothScores = compe.mClothVal[(int)AttireTle.EAvtPart.AVTOnePiece];
		for (int i = 0; i < clothIDs.Length; i++)
		{
			if (avtData.nOnePieceDress_ID == clothIDs[i])
			{
				nScore += (int)clothScores[i];
				break;
			}
		}
		
		
		
		// Stockings score here even though ClothingIsNull does not count them as clothing.
		clothIDs = compe.mCloths[(int)AttireTle.EAvtPart.AVTStocking];
		clothScores = compe.mClothVal[(int)AttireTle.EAvtPart.AVTStocking];
		for (int i = 0; i < clothIDs.Length; i++)
		{
			if (avtData.nStocking_ID == clothIDs[i])
			{
				nScore += (int)clothScores[i];
				break;
			}
		}
		
		
		clothIDs = compe.mCloths[(int)AttireTle.EAvtPart.AVTShoes];
		clothScores = compe.mClothVal[(int)AttireTle.EAvtPart.AVTShoes];
		for (int i = 0; i < clothIDs.Length; i++)
		{
			if (avtData.nShoes_ID == clothIDs[i])
			{
				nScore += (int)clothScores[i];
				break;
			}
		}
		
		
		// The accessory slots below use the same lookup, one slot each, each against its own
		// EAvtPart entry.
		clothIDs = compe.mCloths[(int)AttireTle.EAvtPart.AVTDeck_Head];
		clothScores = compe.mClothVal[(int)AttireTle.EAvtPart.AVTDeck_Head];
		for (int i = 0; i < clothIDs.Length; i++)
		{
			if (avtData.nDeck_Head_ID == clothIDs[i])
			{
				nScore += (int)clothScores[i];
				break;
			}
		}
		
		
		clothIDs = compe.mCloths[(int)AttireTle.EAvtPart.AVTDeck_Ear];
		clothScores = compe.mClothVal[(int)AttireTle.EAvtPart.AVTDeck_Ear];
		for (int i = 0; i < clothIDs.Length; i++)
		{
			if (avtData.nDeck_Ear_ID == clothIDs[i])
			{
				nScore += (int)clothScores[i];
				break;
			}
		}
		
		
		clothIDs = compe.mCloths[(int)AttireTle.EAvtPart.AVTDeck_Neck];
		clothScores = compe.mClothVal[(int)AttireTle.EAvtPart.AVTDeck_Neck];
		for (int i = 0; i < clothIDs.Length; i++)
		{
			if (avtData.nDeck_Neck_ID == clothIDs[i])
			{
				nScore += (int)clothScores[i];
				break;
			}
		}

		clothIDs = compe.mCloths[(int)AttireTle.EAvtPart.AVTDeck_Hand];
		clothScores = compe.mClothVal[(int)AttireTle.EAvtPart.AVTDeck_Hand];
		for (int i = 0; i < clothIDs.Length; i++)
		{
			if (avtData.nDeck_Hand_ID == clothIDs[i])
			{
				nScore += (int)clothScores[i];
				break;
			}
		}

		clothIDs = compe.mCloths[(int)AttireTle.EAvtPart.AVTDeck_Middle];
		clothScores = compe.mClothVal[(int)AttireTle.EAvtPart.AVTDeck_Middle];
		for (int i = 0; i < clothIDs.Length; i++)
		{
			if (avtData.nDeck_Middle_ID == clothIDs[i])
			{ 
				nScore += (int)clothScores[i];
				break;
			}
		}
		
		clothIDs = compe.mCloths[(int)AttireTle.EAvtPart.AVTDeck_Leg];
		clothScores = compe.mClothVal[(int)AttireTle.EAvtPart.AVTDeck_Leg];
		for (int i = 0; i < clothIDs.Length; i++)
		{
			if (avtData.nDeck_Leg_ID == clothIDs[i])
			{
				nScore += (int)clothScores[i];
				break;
			}
		}

		clothIDs = compe.mCloths[(int)AttireTle.EAvtPart.AVTDeck_Other];
		clothScores = compe.mClothVal[(int)AttireTle.EAvtPart.AVTDeck_Other];
		for (int i = 0; i < clothIDs.Length; i++)
		{
			if (avtData.nDeck_Other_ID == clothIDs[i])
			{ 
				nScore += (int)clothScores[i];
				break;
			}
		}
		
		
		clothIDs = compe.mCloths[(int)AttireTle.EAvtPart.AVTDeck_Bag];
		clothScores = compe.mClothVal[(int)AttireTle.EAvtPart.AVTDeck_Bag];
		for (int i = 0; i < clothIDs.Length; i++)
		{
			if (avtData.nDeck_Bag_ID == clothIDs[i])
			{
				nScore += (int)clothScores[i];
				break;
			}
		}

		DebugLogManager.Log(string.Format("分数：{0}",nScore));

		return nScore;
		
	}
}
