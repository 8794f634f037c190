/*
 * Plays a timed mission story scene. Reset loads a mission record and its background, then Update
 * runs a fixed timeline of covers, the background reveal and the first dialogue line. Each line is
 * set by SetTalk, which swaps the speaker and listener portraits only when they change, starts a
 * voice object and restarts the typewriter reveal that UpdateText advances every frame. TalkNext
 * either finishes the current reveal or moves to the next line. After the last line it hides the
 * window, resumes the music and, for nonzero mission IDs, schedules the switch to the world map.
 */
using UnityEngine;

public class EventWindow : MonoBehaviour {

	//-------------------------------------------------

	private MissionHelper.MissionTle m_Data = new MissionHelper.MissionTle();
	/// <summary>
	/// Index into m_Data.mAfterTalk of the line on screen. -1 means no line has been shown yet, so
	/// the first TalkNext advance selects index 0.
	/// </summary>
	private int m_nTalkIndex = -1;
	
	/// <summary>
	/// Time the current line began revealing. Starting an hour in the past makes the whole text
	/// count as revealed, which is also how TalkNext skips a reveal.
	/// </summary>
	private float m_ftTextStartTime = -1f * 3600f;
	private string m_strText = string.Empty;
	/// <summary>
	/// Seconds per revealed character, so a 40-character line takes 2 seconds to appear in full.
	/// </summary>
	private float m_ftTimePerChar = 0.05f;
	
	/// <summary>
	/// Highest timeline step already run, or -1 before any. CustomEvent acts only when asked for a
	/// higher step, so each step runs once per Reset.
	/// </summary>
	private int m_nProgress = -1;
	
	//-------------------------------------------------
	
	public GameObject m_CoverPrefab;
	public GameObject m_Cover_0;
	public GameObject m_Cover_1;
	
	public GameObject m_DialogBox_BG;
	public GameObject m_DialogBox;
	
	private GameObject m_BG_Obj;
	
	private int m_nActor_0_ID;
	private int m_nActor_0_Feeling;
	
	private int m_nActor_1_ID;
	private int m_nActor_1_Feeling;
	
	private GameObject m_Actor_0_Obj;
	private GameObject m_Actor_1_Obj;
	
	/// <summary>
	/// Time.time when Reset ran; Update measures the timeline from it.
	/// </summary>
	private float m_ftTime;
	
	public GameObject m_Actor_Name_Label;
	
	private GameObject m_VoiceObj;
	
	//-------------------------------------------------

	// Update is called once per frame
	void Update () {
	
		UpdateText();
		
		// Under 1 second after Reset is step 0, 1 to 4 seconds is step 1, and 4 seconds on is step
		// 2. Steps only move forward, so a frame gap that jumps straight to step 2 skips step 1's
		// actions.
		float ftTime = Time.time - m_ftTime;
		if(ftTime < 1f)
		{
			CustomEvent(0);
		}
		else if(ftTime < 4f)
		{
			CustomEvent(1);
		}
		else
		{
			CustomEvent(2);
		}
	}
	
	//-------------------------------------------------
	
	void CustomEvent(int nProgress){
		if(m_nProgress >= nProgress)
		{
			return;
		}
		
		m_nProgress = nProgress;
		
		switch(m_nProgress)
		{
		 case 0:
			m_DialogBox_BG.SetActive(false);
			m_Cover_0.SetActive(false);
			m_Cover_1.SetActive(true);
			break;
			
		 case 1:
		 	m_Cover_1.SetActive(false);
		 	// Spawns a cover effect under this window and destroys it after 3 seconds, while the
		 	// background loaded by Reset is revealed.
		 	GameObject obj = (GameObject)GameObject.Instantiate(m_CoverPrefab);
		 	obj.transform.parent = gameObject.transform;
		 	Destroy(obj, 3);
		 	
		 	m_BG_Obj.SetActive(true);
			break;
			
		 case 2:
		 	// m_nProgress is already 2 here, so TalkNext passes its guard and shows the first
		 	// line.
		 	TalkNext();
			m_Cover_0.SetActive(true);
			break;
		}
	}
	
	//-------------------------------------------------
	
	private void UpdateText()
	{
		// Characters shown = elapsed / m_ftTimePerChar, capped at the text length. For example,
		// 0.5 s after SetTalk gives 10 characters.
		int nCount = (int)((Time.time - m_ftTextStartTime) / m_ftTimePerChar);
		if(nCount > m_strText.Length)
		{
			nCount = m_strText.Length;
		}
		
		string strText = m_strText.Substring(0, nCount);
		m_DialogBox.GetComponent<UILabel>().text = strText;
	}
	
	//-------------------------------------------------
	
	private void Reset(int nMissionID)
	{
		// When the mission is not found, the previous state, timeline and objects are left
		// untouched.
		m_Data = MissionHelper.InStance().FindMissionTle(nMissionID);
		if(m_Data == null)
		{
			return;
		}
		
		if(null != m_BG_Obj)
		{
			Destroy(m_BG_Obj);
			m_BG_Obj = null;
		}
		
		// The background prefab is chosen by the mission's image field and stays hidden until
		// timeline step 1.
		Object prefab = Resources.Load(string.Format("mission/prefab/Texture-BG-{0}", m_Data.mAfterTlakImg));
		if(null != prefab)
		{
			m_BG_Obj = (GameObject)GameObject.Instantiate(prefab);
			m_BG_Obj.transform.parent = gameObject.transform;
			
			m_BG_Obj.SetActive(false);
		}
		
		// Resetting the index, start time and progress makes the next Update restart the timeline
		// from step 0.
		m_nTalkIndex = -1;
		
		m_ftTime = Time.time;

		m_nProgress = -1;
		
		// Asks the main camera to run BGM_Play with argument 2, if it has that handler.
		Camera.main.SendMessage("BGM_Play", 2, SendMessageOptions.DontRequireReceiver);
	}
	
	//-------------------------------------------------
	
	private void SetTalk(int nID){
	
		// The dialogue background is shown even when the line ID is not found.
		m_DialogBox_BG.SetActive(true);
	
		DialogText data = DialogTextHelper.InStance().FindDialogText(nID);
		if(data == null)
		{
			return;
		}
		
		// Any voice left from the previous line is destroyed before the new one is spawned, which
		// is loaded by line ID.
		if(null != m_VoiceObj)
		{
			Destroy(m_VoiceObj);
			m_VoiceObj = null;
		}
		
		Object prefab_1 = Resources.Load(string.Format("voice/prefab/{0}", nID));
		if(null != prefab_1)
		{
			m_VoiceObj = (GameObject)GameObject.Instantiate(prefab_1);
		}
		
		// The speaker portrait is kept when both ID and feeling match. Otherwise the old one plays
		// "out" and is destroyed 3 s later, and the new one is loaded by ID and feeling and plays
		// "in". IDs are recorded only when the prefab loads, so a missing prefab leaves them 0 and
		// the next line tries again.
		if(m_nActor_0_ID == data.nSpeaker && m_nActor_0_Feeling == data.nSpeakerFeeling)
		{
		}
		else
		{
			m_nActor_0_ID = 0;
			m_nActor_0_Feeling = 0;
			
			if(null != m_Actor_0_Obj)
			{
				if(null != m_Actor_0_Obj.GetComponent<Animator>())
				{
					m_Actor_0_Obj.GetComponent<Animator>().Play("out");
				}
				
				Destroy(m_Actor_0_Obj, 3f);
				m_Actor_0_Obj = null;
			}
			
			Object prefab = Resources.Load(string.Format("mission/prefab/Texture-Actor-{0}-{1}", data.nSpeaker, data.nSpeakerFeeling));
			if(null != prefab)
			{
				m_Actor_0_Obj = (GameObject)GameObject.Instantiate(prefab);
				m_Actor_0_Obj.transform.parent = gameObject.transform;
				
				if(null != m_Actor_0_Obj.GetComponent<Animator>())
				{
					m_Actor_0_Obj.GetComponent<Animator>().Play("in");
				}
				
				m_nActor_0_ID = data.nSpeaker;
				m_nActor_0_Feeling = data.nSpeakerFeeling;
			}
		}
		
		// The listener portrait follows the same swap rule.
		if(m_nActor_1_ID == data.nListener && m_nActor_1_Feeling == data.nListenerFeeling)
		{
		}
		else{
			m_nActor_1_ID = 0;
			m_nActor_1_Feeling = 0;
		
			if(null != m_Actor_1_Obj)
			{
				if(null != m_Actor_1_Obj.GetComponent<Animator>())
				{
					m_Actor_1_Obj.GetComponent<Animator>().Play("out");
				}
				
				Destroy(m_Actor_1_Obj, 3f);
				m_Actor_1_Obj = null;
			}

			Object prefab = Resources.Load(string.Format("mission/prefab/Texture-Actor-{0}-{1}", data.nListener, data.nListenerFeeling));
			if(null != prefab)
			{
				m_Actor_1_Obj = (GameObject)GameObject.Instantiate(prefab);
				m_Actor_1_Obj.transform.parent = gameObject.transform;
				
				if(null != m_Actor_1_Obj.GetComponent<Animator>())
				{
					m_Actor_1_Obj.GetComponent<Animator>().Play("in");
				}
				
				m_nActor_1_ID = data.nListener;
				m_nActor_1_Feeling = data.nListenerFeeling;
			}
		}
		
		// Restarting the reveal clock makes UpdateText show the new text from its first character.
		m_ftTextStartTime = Time.time;
		m_strText = data.strText;
		
		m_Actor_Name_Label.GetComponent<UILabel>().text = GameData.GetActorName(data.nSpeaker);
	}
	
	//-------------------------------------------------
	
	void OnDisable() {
		// Destroys every spawned object and zeroes the actor IDs, so the next SetTalk reloads both
		// portraits instead of matching stale IDs.
		if(null != m_BG_Obj)
		{
			Destroy(m_BG_Obj);
			m_BG_Obj = null;
		}
		
		if(null != m_Actor_0_Obj)
		{
			Destroy(m_Actor_0_Obj);
			m_Actor_0_Obj = null;
		}
		
		if(null != m_Actor_1_Obj)
		{
			Destroy(m_Actor_1_Obj);
			m_Actor_1_Obj = null;
		}
		
		if(null != m_VoiceObj)
		{
			Destroy(m_VoiceObj);
			m_VoiceObj = null;
		}
		
		m_nActor_0_ID = 0;
		m_nActor_0_Feeling = 0;
		
		m_nActor_1_ID = 0;
		m_nActor_1_Feeling = 0;
		
		m_DialogBox_BG.SetActive(false);
		m_DialogBox.GetComponent<UILabel>().text = string.Empty;
	}
	
	//-------------------------------------------------
	
	private void TalkNext()
	{
		// Ignored until the timeline reaches step 2.
		if(m_nProgress < 2)
		{
			return;
		}
		
		// Uses the same formula as UpdateText, so it advances only when the reveal is complete; a
		// 20-character line needs more than 1 second. An earlier call skips the reveal instead.
		if(((Time.time - m_ftTextStartTime) / m_ftTimePerChar) > m_strText.Length)
		{
			m_nTalkIndex++;
			if(m_nTalkIndex < m_Data.mAfterTalk.Count)
			{
				SetTalk(m_Data.mAfterTalk[m_nTalkIndex]);
			}
			else
			{
				// Past the last line, the window is hidden, the music resumes, the voice stops and
				// the cover sequence advances.
				gameObject.SetActive(false);
				Camera.main.SendMessage("BGM_Resume", SendMessageOptions.DontRequireReceiver);
				
				if(null != m_VoiceObj)
				{
					Destroy(m_VoiceObj);
					m_VoiceObj = null;
				}
				
				Base.GetInit().m_Cover_ChangeAttire.SendMessage("Cover_Next", SendMessageOptions.DontRequireReceiver);
				
				// Mission ID 0 stays on this screen. Any other mission opens the loading overlay
				// and switches to the world map 1.25 s later.
				if(m_Data.mMissionID == 0)
				{
				}
				else
				{
					SmallLoading.GetInit().Open(1.30f, false, true);
					
					Invoke("ToWorldMap", 1.25f);
				}
			}
		}
		else{
			// Skip
	        m_ftTextStartTime = -1f * 3600f;
			
			// Skipping also stops the current voice.
			if(null != m_VoiceObj)
			{
				Destroy(m_VoiceObj);
				m_VoiceObj = null;
			}
		}
	}
	
	//-------------------------------------------------
	
	private void ToWorldMap()
	{
		// Opens the world map window and resets it, then asks Base to change level.
		Base.GetInit().m_WorldMapWindow.SetActive(true);
		Base.GetInit().m_WorldMapWindow.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);
		
		Base.GetInit().SendMessage("ChangeLevel", SendMessageOptions.DontRequireReceiver);
	}
	
	//-------------------------------------------------
}
