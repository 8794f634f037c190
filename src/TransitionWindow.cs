/*
 * Acts as a one-second pause between screens. SetTransition records the time and the target. Once
 * more than a second has passed, Update runs TransitionTo and deactivates this object, so it fires
 * once per activation. TransitionTo opens the theme score or mission score screen through objects
 * held by Base, and does nothing for StartToWorldMap or Invalid.
 */
using UnityEngine;

//主界面游戏中当前窗口消失，切换到主界面游戏另一种界面的过渡窗口

public class TransitionWindow : MonoBehaviour {
	public enum ETransitionTo
	{
		Invalid = 0,
		StartToWorldMap = 1,
		MissionScore = 2,
		ThemeScore = 3
	};
	public struct TransitionInfo {
		public ETransitionTo info;
		/// <summary>
		/// Read as the score when the target is ThemeScore.
		/// </summary>
		public uint nID;
	};
	private float m_ftTime;
	private TransitionInfo m_Data = new TransitionInfo();

	void Update(){
		if(m_ftTime+1.0f<Time.time){
			TransitionTo();
			gameObject.SetActive(false);
		}
	}

	void SetTransition(TransitionInfo data){
		m_ftTime = Time.time;
		m_Data = data;
	}

	void TransitionTo(){
		switch(m_Data.info)
		{
		case ETransitionTo.StartToWorldMap:
			break;
		case ETransitionTo.ThemeScore:
			//评分界面
			Base.GetInit().m_Theme_BG.SendMessage("MoveToScorePos",SendMessageOptions.DontRequireReceiver);
			Base.GetInit().m_Theme_BG.SendMessage("Change_BG", 4, SendMessageOptions.DontRequireReceiver);//背景放大
			Base.GetInit().m_Theme_UI.SetActive(false);				//主题设置界面关闭
			
			int nTheme = Base.GetInit().GetOneTheme();
			CompetitionThemeDetail theme_info = Singleton<CompetitionThemeTleHelper>.InStance().FindCompetTheme((uint)nTheme);
			// With no theme entry the method stops here. By then the background has already moved
			// and the theme UI is hidden, so the score window is never opened.
			if (theme_info == null)
			{
				return;
			}
			int gold = 0;
			int gem = 0;
			// The prize depends on progress. 2 gives gold from mSessionPrize[0], 5 gives gold from
			// [1], and 9 gives gems from [2]. Any other value leaves both at zero.
			if (Base.GetInit().m_nTheme_Progress==2)
			{
				//预赛
				gold = (int)theme_info.mSessionPrize[0];
				gem = 0;
			}
			else if (Base.GetInit().m_nTheme_Progress == 5)
			{
				//半决赛
				gold = (int)theme_info.mSessionPrize[1];
				gem = 0;
			}
			else if (Base.GetInit().m_nTheme_Progress == 9) {
				//决赛
				gold = 0;
				gem = (int)theme_info.mSessionPrize[2];
			}
			
			ThemeScore.ThemeInfo themeScore = new ThemeScore.ThemeInfo();
			themeScore.nScore = (int)(m_Data.nID);
			themeScore.strName = theme_info.mThemeName;
			themeScore.nGold = gold;
			themeScore.nGem = gem;
			Base.GetInit().m_ThemeScore.SetActive(true);
			Base.GetInit().m_ThemeScore.SendMessage("SetThemeInfo",themeScore,SendMessageOptions.DontRequireReceiver);
			break;
		case ETransitionTo.MissionScore:
			// Switches from dressing to scoring: the girl moves and changes background, the
			// clothing UI hides, and the mission score window opens and is told to commit.
			Base.GetInit().m_Girl.SendMessage("MoveToScorePos",SendMessageOptions.DontRequireReceiver);
			Base.GetInit().m_Girl.SendMessage("Change_BG", 3, SendMessageOptions.DontRequireReceiver);
			Base.GetInit().m_ChangeClothing.SetActive(false);
			Base.GetInit().m_MissionScore.SetActive(true);
			Base.GetInit().m_MissionScore.SendMessage("CommitMission",SendMessageOptions.DontRequireReceiver);
			Base.GetInit().m_Cover_ChangeAttire.SendMessage("Cover_Next",SendMessageOptions.DontRequireReceiver);
			Base.GetInit().m_Cover_ChangeAttire_3.SendMessage("Cover_Next",SendMessageOptions.DontRequireReceiver);
			break;
		}
	}
}
