/*
 * Fills a scrollable tip panel with dialogue for either the player's current mission or a
 * competition theme, then gives the scroll components on the same object their top limits. Reset
 * arrives by SendMessage with the panel type; it builds speaker and line markup from dialogue ids,
 * writes it to the text label, and sizes the scroll range from the label's height.
 */
using UnityEngine;

public class MissionTipWindow : MonoBehaviour {
	
	/// <summary>
	/// Starting top in pixels; times ftUIScale (1/640) it becomes 207/640 ≈ 0.323, sent as the
	/// minimum top.
	/// </summary>
	float m_ftTop = 207;
	float ftUIScale = 1.0f / 640.0f;
	
	public GameObject m_Label_Title;
	public GameObject m_Text_Label;
	
	EUI_Type m_eType;
	
	void Start () {
		m_Label_Title.GetComponent<UILabel>().text = "任务提示";
	}

	void Reset(EUI_Type eType)
	{
		m_eType = eType;
		
		int nCurActorIndex = 0;
		
		switch(m_eType)
		{
		case EUI_Type.MissionChange:
			{
				MissionHelper.MissionTle helper
					= Singleton<MissionHelper>.InStance().FindMissionTle(Singleton<PlayerHelper>.InStance().mPoint);
				
				// Returning here also skips the scroll setup below, so the label keeps its
				// previous text and range.
				if( null == helper )
					return;

				if( helper.mStartTalk.Count > 0 )
				{
					nCurActorIndex = helper.mStartTalk[helper.mStartTalk.Count - 1];
				}
				
				string ret = string.Empty;
				
				// Count - 1 stops before the highlight id; with zero or one entry the label ends
				// up empty.
				for ( int i = 0; i < helper.mStartTalk.Count - 1; i++ )
				{
					DialogText text
						= Singleton<DialogTextHelper>.InStance().FindDialogText(helper.mStartTalk[i]);
					
					if( text != null )
					{
						string strActorName = GameData.GetActorName(text.nSpeaker);
						
						ret += "[3D2839]";
						ret += string.Format("{0}：", strActorName);
						ret += "[-]";
						ret += "\n";
						
						// Every match gets the highlight colour tag, so a repeated id is
						// highlighted each time it appears.
						if( nCurActorIndex == helper.mStartTalk[i] )
							ret += "[FF6D3B]";
						else
							ret += "[3D2839]";
						
						ret += text.strText;
						ret += "[-]";
						ret += "\n";
					}
				}
				
				m_Text_Label.GetComponent<UILabel>().text = ret;
			}
			break;
		case EUI_Type.Theme:
			GameObject baseObj = GameObject.FindWithTag("UI");
			
			int nTheme = baseObj.GetComponent<Base>().GetOneTheme();
			
			CompetitionThemeDetail themeDetail
				= Singleton<CompetitionThemeTleHelper>.InStance().FindCompetTheme((uint)nTheme);
			
			if( null == themeDetail )
				return;

			if( themeDetail.mTalk.Length > 0 )
			{
				nCurActorIndex = (int)themeDetail.mTalk[themeDetail.mTalk.Length - 1];
			}
			
			string ret2 = string.Empty;
			
			for ( int i = 0; i < themeDetail.mTalk.Length - 1; i++ )
			{
				DialogText text
					= Singleton<DialogTextHelper>.InStance().FindDialogText((int)themeDetail.mTalk[i]);
				
				if( text != null )
				{
					string strActorName = GameData.GetActorName(text.nSpeaker);
					
					ret2 += "[3D2839]";
					ret2 += string.Format("{0}：", strActorName);
					ret2 += "[-]";
					ret2 += "\n";
					
					if( nCurActorIndex == (int)themeDetail.mTalk[i] )
						ret2 += "[FF6D3B]";
					else
						ret2 += "[3D2839]";
					
					ret2 += text.strText;
					ret2 += "[-]";
					ret2 += "\n";
				}
			}
			
			m_Text_Label.GetComponent<UILabel>().text = ret2;
			
			break;
		default:
			m_Text_Label.GetComponent<UILabel>().text = string.Empty;
			break;
		}
		

		
		//设置初始顶部位置
		float ftCurTop = m_ftTop * ftUIScale;
		
		base.SendMessage("SetMinTop", ftCurTop, SendMessageOptions.DontRequireReceiver);
		
		float y = ftCurTop;
		base.SendMessage("SetDest_Y", y, SendMessageOptions.DontRequireReceiver);
		base.SendMessage("ResetForce", SendMessageOptions.DontRequireReceiver);
		
		//设置最大顶部位置
		float ftFitY = m_Text_Label.GetComponent<UILabel>().height - 300;
		float ftmaxTop = ftCurTop + ftFitY * ftUIScale;
		if( ftmaxTop < ftCurTop )
			ftmaxTop = ftCurTop;
		
		base.SendMessage("SetMaxTop", ftmaxTop, SendMessageOptions.DontRequireReceiver);
	}
	
	void Close()
	{		
		gameObject.SetActive(false);
	}
}
