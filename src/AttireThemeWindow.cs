/*
 * Runs the dress-up competition screen, from which the player can join, view rankings or leave.
 * Theme_Join asks the server for the current themes; on success it caches them on Base and opens
 * the star cost window. Close returns to the match entry window, and GetTaxis switches to the
 * ranking window.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

public class AttireThemeWindow : MonoBehaviour
{
	void Reset()
	{
	}

	void Close()
	{
		GameObject src = GameObject.FindWithTag("UI");
		src.GetComponent<Base>().m_Attire_Theme.SetActive(false);
		src.GetComponent<Base>().m_MatchEntryWindow.SetActive(true);
		src.GetComponent<Base>().m_MatchEntryWindow.SendMessage("Reset",SendMessageOptions.DontRequireReceiver);

		StatAgent.QuitScene("Zhuangbansai");
	}

	void Theme_Join()
	{
		//请求一个主题
		CSAskCompetitionTheme req = new CSAskCompetitionTheme();
		
		Singleton<UnityHttpHelper>.InStance().Post(req,5000,(JsonData respctx)=>{
			int indx = (int)respctx["result"];
			string str = string.Empty;
			for(int i = 0;i<respctx["themes"].Count;i++)
			{
				str+=respctx["themes"][i];
				str+=",";
			}
			
			// Result 2 is success. Results 12 and 19 show fixed messages saying the event has not
			// started or that the player has already entered, and any other value goes to
			// ShowNotice.
			if(indx == 2)
			{
				List<int> themeList = new List<int>();
				for(int i = 0;i<respctx["themes"].Count;i++)
				{
					int theme = (int)respctx["themes"][i];
					themeList.Add(theme);
				}
				// The theme list replaces the cache before the empty check, so an empty reply
				// still clears earlier themes.
				Base.GetInit().m_Theme_ID_Cache = themeList;

				if(themeList.Count == 0)
				{
					Base.GetInit().m_ConfirmWindow.SetActive(true);
					Base.GetInit().m_ConfirmWindow.SendMessage("Reset", "比赛尚未开始，\n请稍等。",SendMessageOptions.DontRequireReceiver);
					return ;
				}
				
				Base.GetInit().m_StarCostWindow.SetActive(true);
				Base.GetInit().m_StarCostWindow.SendMessage("Reset",SendMessageOptions.DontRequireReceiver);
			}
			else if(indx==12)
			{
				CueWindow.GetInit().Open("活动时间未到",true,null,null);
			}	
			else if(indx == 19)
			{
				CueWindow.GetInit().Open("您已经参加评选了",true,null,null);
			}
			else
			{
				GameData.ShowNotice(indx);
			}
		});
	}

	void GetTaxis()
	{
		GameObject src = GameObject.FindWithTag("UI");
		src.GetComponent<Base>().m_Attire_Theme.SetActive(false);

		src.GetComponent<Base>().m_Theme_Taxis.SetActive(true);
		src.GetComponent<Base>().m_Theme_Taxis.SendMessage("Reset",SendMessageOptions.DontRequireReceiver);
	}
}
