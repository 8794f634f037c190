/*
 * Runs the scripted dialogue shown before a mission or a dress-up theme. Reset takes the mission
 * or theme data for the player's current point, loads its background and plays the first talk.
 * SetTalk swaps the speaker and listener portraits and the voice, and restarts the typewriter text
 * that Update draws each frame. TalkNext either completes the current text or advances; at the end
 * it opens the mission confirm window or the theme screens. m_eType, set by Reset, decides every
 * later branch, and HideAll destroys everything the dialogue created.
 */
using UnityEngine;

public class Mission : MonoBehaviour
{
	EUI_Type m_eType = EUI_Type.EUI_BUTT;
	MissionHelper.MissionTle m_Data = new MissionHelper.MissionTle();
	CompetitionThemeDetail m_ThemeData = new CompetitionThemeDetail();
	
	int m_nTalkIndex = 0;
	/// <summary>
	/// A start of -3600 lies far in the past, so Update shows the whole text at once.
	/// </summary>
	float m_ftTextStartTime = -3600;
	string m_strText = string.Empty;
	float m_ftTimePerChar = 0.05f;		//0.05秒出现一个字 每秒20个字
	
	public GameObject m_MissionNameLabel;
	public GameObject m_DialogBox;
	GameObject m_BG_Obj;
	
	int m_nActor_0_ID = 0;
	int m_nActor_0_Feeling = 0;
	
	int m_nActor_1_ID = 0;
	int m_nActor_1_Feeling = 0;
	
	GameObject m_Actor_0_Obj;
	GameObject m_Actor_1_Obj;
	
	public GameObject m_Actor_Name_Label;
	
	GameObject m_VoiceObj;
	
	public GameObject m_Button_Skip;
	
	void Update()
	{
		// Counts the characters revealed so far. For example, 0.5 s after SetTalk at 0.05 s per
		// character gives 10 characters, capped at the text length.
		int nLen = (int)((Time.time - m_ftTextStartTime)/m_ftTimePerChar);
		if (nLen > m_strText.Length)
		{
			nLen = m_strText.Length;
		}
		string a = m_strText.Substring(0,nLen);
		
		m_DialogBox.GetComponent<UILabel>().text = a;
	}
	
	/// <summary>
	/// Receives the window type. Any type other than MissionChange or Theme returns before the
	/// background or text is touched; the skip button has already been hidden by then.
	/// </summary>
	void Reset(EUI_Type eType)
	{
		m_eType = eType;
		
		GameObject obj = GameObject.FindWithTag("UI");
		
		m_Button_Skip.SetActive(false);
		if (m_eType == EUI_Type.MissionChange)
		{
			m_Data = Singleton<MissionHelper>.InStance().FindMissionTle(Singleton<PlayerHelper>.InStance().mPoint);
			if (null == m_Data)
				return;
			m_MissionNameLabel.GetComponent<UILabel>().text = string.Format("{0}",m_Data.mName);
			// The skip button appears only when a status record already exists for this map point.
			MissionStatus status = Singleton<PlayerMissionHelper>.InStance().FindMapMissionStatus(Singleton<PlayerHelper>.InStance().mPoint);
			if (null == status)
			{
			}
			else
			{
				m_Button_Skip.SetActive(true);
			}
		}
		else if (m_eType == EUI_Type.Theme)
		{
			int nTheme = obj.GetComponent<Base>().GetOneTheme();
			m_ThemeData = Singleton<CompetitionThemeTleHelper>.InStance().FindCompetTheme((uint)nTheme);
			if (null == m_ThemeData)
				return;
			m_MissionNameLabel.GetComponent<UILabel>().text = string.Format("{0}",m_ThemeData.mThemeName);
			ClothingResManager mRes = ClothingResManager.GetInit();
			mRes.ClearAllAssetBundle(false);
		}
		else
		{
			return;
		}
		
		
		
		// Any background from an earlier Reset is destroyed first, so only one background exists
		// at a time.
		if (null != m_BG_Obj)
		{
			Object.Destroy(m_BG_Obj);
			m_BG_Obj = null;
		}
		
		if (m_eType == EUI_Type.MissionChange)
		{
			Object obj2 = Resources.Load(string.Format("mission/prefab/Texture-BG-{0}",m_Data.mBackImageID));
			if (null != obj2)
			{
				m_BG_Obj = GameObject.Instantiate(obj2) as GameObject;
				m_BG_Obj.transform.parent = gameObject.transform;
			}
			
			// With an empty talk list, no SetTalk runs and only the background is shown.
			m_nTalkIndex = 0;
			if (m_nTalkIndex < m_Data.mStartTalk.Count)
			{
				SetTalk(m_Data.mStartTalk[m_nTalkIndex]);
			}
		}
		else if (m_eType == EUI_Type.Theme)
		{
			
			Object obj2 = Resources.Load(string.Format("mission/prefab/Texture-BG-{0}",m_ThemeData.mBackImg));
			if (null != obj2)
			{
				m_BG_Obj = GameObject.Instantiate(obj2) as GameObject;
				m_BG_Obj.transform.parent = gameObject.transform;
			}
			
			m_nTalkIndex = 0;
			if (m_nTalkIndex < m_ThemeData.mTalk.Length)
			{
				SetTalk((int)m_ThemeData.mTalk[m_nTalkIndex]);
			}
		}
		BroadcastMessage("RefreshNewbie",SendMessageOptions.DontRequireReceiver);
	}
	
	/// <summary>
	/// Looks up dialogue nID and rebuilds only what changed. The old voice object is always
	/// destroyed and a new one is created when a prefab exists. Each portrait is replaced only when
	/// its actor ID or feeling differs from the one on screen.
	/// </summary>
	void SetTalk(int nID)
	{
		DialogText dialogtext = Singleton<DialogTextHelper>.InStance().FindDialogText(nID);
		
		if (null != m_VoiceObj)
		{
			Object.Destroy(m_VoiceObj);
			m_VoiceObj = null;
		}
		Object voice = Resources.Load(string.Format("voice/prefab/{0}",nID));
		if (null != voice)
		{
			m_VoiceObj = GameObject.Instantiate(voice) as GameObject;
		}
		
		if (m_nActor_0_ID == dialogtext.nSpeaker && m_nActor_0_Feeling == dialogtext.nSpeakerFeeling)
		{
		}
		else
		{
			m_nActor_0_ID = 0;
			m_nActor_0_Feeling = 0;
			if (null != m_Actor_0_Obj)
			{
				if (null != m_Actor_0_Obj.GetComponent<Animator>())
				{
					m_Actor_0_Obj.GetComponent<Animator>().Play("out");
				}
				// The outgoing portrait is destroyed after 3 seconds, which leaves time for its
				// out animation to play. The field is cleared at once so the new portrait can take
				// its place.
				Object.Destroy(m_Actor_0_Obj,3);
				m_Actor_0_Obj = null;
			}
			// Portraits load from Texture-Actor-{speaker}-{feeling}. If no prefab exists, the
			// stored ID and feeling stay 0, so a later talk with the same speaker tries to load
			// again.
			Object obj0 = Resources.Load(string.Format("mission/prefab/Texture-Actor-{0}-{1}",dialogtext.nSpeaker,dialogtext.nSpeakerFeeling));
			if (null != obj0)
			{
				m_Actor_0_Obj = GameObject.Instantiate(obj0) as GameObject;
				m_Actor_0_Obj.transform.parent = gameObject.transform;
				if (null != m_Actor_0_Obj.GetComponent<Animator>())
				{
					m_Actor_0_Obj.GetComponent<Animator>().Play("in");
				}
				m_nActor_0_ID = dialogtext.nSpeaker;
				m_nActor_0_Feeling = dialogtext.nSpeakerFeeling;
			}
		}
		
		if (m_nActor_1_ID == dialogtext.nListener && m_nActor_1_Feeling == dialogtext.nListenerFeeling)
		{
		}
		else
		{
			m_nActor_1_ID = 0;
			m_nActor_1_Feeling = 0;
			if (null != m_Actor_1_Obj)
			{
				if (null != m_Actor_1_Obj.GetComponent<Animator>())
				{
					m_Actor_1_Obj.GetComponent<Animator>().Play("out");
				}
				Object.Destroy(m_Actor_1_Obj,3);
				
				m_Actor_1_Obj = null;
			}
			Object obj1 = Resources.Load(string.Format("mission/prefab/Texture-Actor-{0}-{1}",dialogtext.nListener,dialogtext.nListenerFeeling));
			if (null != obj1)
			{
				m_Actor_1_Obj = GameObject.Instantiate(obj1) as GameObject;
				m_Actor_1_Obj.transform.parent = gameObject.transform;
				if (null != m_Actor_1_Obj.GetComponent<Animator>())
				{
					m_Actor_1_Obj.GetComponent<Animator>().Play("in");
				}
				m_nActor_1_ID = dialogtext.nListener;
				m_nActor_1_Feeling = dialogtext.nListenerFeeling;
			}
		}
		
		// Resetting the clock makes Update type the new text from its first character.
		m_ftTextStartTime = Time.time;
		m_strText = dialogtext.strText;
		
		m_Actor_Name_Label.GetComponent<UILabel>().text = GameData.GetActorName(dialogtext.nSpeaker);
	}
	
	/// <summary>
	/// Destroys the background, both portraits and the voice object, and clears the stored actor
	/// IDs, so the next SetTalk loads both portraits anew.
	/// </summary>
	void HideAll()
	{
		if (null != m_BG_Obj)
		{
			Object.Destroy(m_BG_Obj);
			m_BG_Obj = null;
		}
		if (null != m_Actor_0_Obj)
		{
			Object.Destroy(m_Actor_0_Obj);
			m_Actor_0_Obj = null;
		}
		if (null != m_Actor_1_Obj)
		{
			Object.Destroy(m_Actor_1_Obj);
			m_Actor_1_Obj = null;
		}
		if (null != m_VoiceObj)
		{
			Object.Destroy(m_VoiceObj);
			m_VoiceObj = null;
		}
		m_nActor_0_ID = 0;
		m_nActor_0_Feeling = 0;
		m_nActor_1_ID = 0;
		m_nActor_1_Feeling = 0;
		
		m_DialogBox.GetComponent<UILabel>().text = string.Empty;
	}
	
	/// <summary>
	/// Runs once per tap. While the text is still being typed, the else branch reveals it in full;
	/// only a tap after the text is complete moves on.
	/// </summary>
	void TalkNext()
	{
		if (Time.time - m_ftTextStartTime > m_strText.Length*m_ftTimePerChar)
		{
			m_nTalkIndex++;
			int nID = 0;
			if (m_eType == EUI_Type.MissionChange)
			{
				// A talk entry plays only while the index is below Count - 1. With three IDs,
				// Reset plays index 0 and the next TalkNext plays 1; the one after finds 2 not
				// below 2 and ends the dialogue. An ID of 0 also ends it.
				if (m_nTalkIndex < m_Data.mStartTalk.Count - 1)
				{
					nID = m_Data.mStartTalk[m_nTalkIndex];
				}
			}
			else if (m_eType == EUI_Type.Theme)
			{
				if (m_nTalkIndex < m_ThemeData.mTalk.Length - 1)
				{
					nID = (int)m_ThemeData.mTalk[m_nTalkIndex];
				}
			}
			
			if (nID > 0)
			{
				SetTalk(nID);
			}
			else
			{
				if (m_eType == EUI_Type.MissionChange)
				{
					GameObject obj = GameObject.FindWithTag("UI");
					obj.GetComponent<Base>().m_MissionConfirm.SetActive(true);
					obj.GetComponent<Base>().m_Cover_ChangeAttire.SendMessage("Cover_Next",SendMessageOptions.DontRequireReceiver);
				}
				else if (m_eType == EUI_Type.Theme)
				{
					// On the theme path the dialogue is torn down and this object hidden before
					// the theme background and UI are shown.
					HideAll();
					gameObject.SetActive(false);
					GameObject obj = GameObject.FindWithTag("UI");
					
					// The avatar starts with every clothing slot at 0; only eyes, mouth and tattoo
					// are taken from the player.
					AvtData avtData;
					avtData = new AvtData();
					avtData.nHair_ID = (short)0;
					avtData.nCoat_ID = (short)0;
					avtData.nUpDress_ID = (short)0;
					avtData.nDownDress_ID = (short)0;
					avtData.nOnePieceDress_ID = (short)0;
					avtData.nStocking_ID = (short)0;
					avtData.nShoes_ID = (short)0;
					avtData.nDeck_Head_ID = (short)0;
					avtData.nDeck_Ear_ID = (short)0;
					avtData.nDeck_Neck_ID = (short)0;
					avtData.nDeck_Hand_ID = (short)0;
					avtData.nDeck_Middle_ID = (short)0;
					avtData.nDeck_Leg_ID = (short)0;
					avtData.nDeck_Other_ID = (short)0;
					avtData.nDeck_Bag_ID = (short)0;
					avtData.nEye_ID = Singleton<PlayerHelper>.InStance().mEyes;
					avtData.nMouth_ID = Singleton<PlayerHelper>.InStance().mMouth;
					avtData.nTattoo_ID = Singleton<PlayerHelper>.InStance().mAdorn;

					obj.GetComponent<Base>().m_Theme_BG.SetActive(true);
					obj.GetComponent<Base>().m_Theme_BG.SendMessage("Reset",avtData,SendMessageOptions.DontRequireReceiver);
					obj.GetComponent<Base>().m_Theme_BG.SendMessage("Change_BG",2,SendMessageOptions.DontRequireReceiver);
					obj.GetComponent<Base>().m_Theme_BG.SendMessage("ShowGirl",SendMessageOptions.DontRequireReceiver);
					obj.GetComponent<Base>().m_Theme_UI.SetActive(true);
					obj.GetComponent<Base>().m_Theme_UI.SendMessage("Reset",SendMessageOptions.DontRequireReceiver);
				}
				if (null != m_VoiceObj)
				{
					Object.Destroy(m_VoiceObj);
					m_VoiceObj = null;
				}
			}
		}
		else
		{
			// The voice is stopped as well, so revealing the text also silences the line.
			m_ftTextStartTime = -3600;
			if (null != m_VoiceObj)
			{
				Object.Destroy(m_VoiceObj);
				m_VoiceObj = null;
			}
		}
	}
	
	/// <summary>
	/// Opens the mission confirm window without playing the remaining lines.
	/// </summary>
	void TalkSkip()
	{
		GameObject obj = GameObject.FindWithTag("UI");
		obj.GetComponent<Base>().m_MissionConfirm.SetActive(true);
	}
	
	/// <summary>
	/// Passes m_eType to the exit confirm window, which uses it to choose where to return.
	/// </summary>
	void Close()
	{
		GameObject obj = GameObject.FindWithTag("UI");
		
		obj.GetComponent<Base>().m_Mission_Exit_Confirm.SetActive(true);
		obj.GetComponent<Base>().m_Mission_Exit_Confirm.SendMessage("Reset",m_eType,SendMessageOptions.DontRequireReceiver);
	}
	
	/// <summary>
	/// Scene statistics are reported each time this window is shown or hidden.
	/// </summary>
	void OnEnable()
	{
		StatAgent.EntryScene("Renwu");
	}
	
	void OnDisable()
	{
		StatAgent.QuitScene("Renwu");
	}
}
