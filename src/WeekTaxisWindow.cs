/*
 * Shows last week's ranking for one of two contests and lets the player open a single entry. Reset
 * stores the contest type, resets the layers and label, posts the matching ranking request and at
 * once shows an empty list. The reply later arrives as SetData, sent through the UI root's
 * m_WeekTaxis object. SetData fills the menu and dresses the girl as the first entry. Rows then
 * call SetAttire and SetState to open a detail, and Close reopens the contest window matching the
 * type.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

//周榜窗口

public class WeekTaxisWindow : MonoBehaviour {
		public GameObject m_Title_Label;

		/// <summary>
		/// Set in Reset. It decides both the ranking request and which window Close reopens.
		/// </summary>
		private EUI_Type m_eType;

		private List<TaxisData> m_Data = new List<TaxisData>();

		public GameObject m_UserName_Label;
		public GameObject m_BG;					//计时背景
		public GameObject m_Menu_BG;			//菜单层
		public GameObject m_Detail_BG;			//细节层
		/// <summary>
		/// 0 shows the menu layer and 1 shows the detail layer.
		/// </summary>
		private int m_nState;					//状态

		/// <summary>
		/// One ranking entry as read from the reply, with the avt string turned into AvtData.
		/// </summary>
		public struct TaxisData {
			public string		strUid;
			public string		strName;
			public AvtData		avtData;
			public int			nScore;
		};
		
		void Start () { 
			m_Title_Label.GetComponent<UILabel>().text = "上周排名";
		}

		void WeekTaxis_Flashing(){
			//跟服务端匹配数据
			CSAskLastFlashingRanking req = new CSAskLastFlashingRanking();
			Singleton<UnityHttpHelper>.InStance().Post(req, 5000, 
			     				 (JsonData respctx) => {						
				int nResult = (int)respctx["result"];
				DebugLogManager.Log("请求上周排行榜操作结果:" + nResult);
				// Result 2 is the success path. Each ranking element's uid, name, avt and score
				// are read into a new list in reply order.
				if(nResult == 2) {
					List<TaxisData> data = new List<TaxisData>();
					for(int i = 0; i < respctx["ranking"].Count; ++i) {					
						TaxisData temp = new TaxisData();
						temp.strUid = (string)respctx["ranking"][i]["uid"];
						temp.strName = (string)respctx["ranking"][i]["name"];
						temp.avtData = GameData.String_To_AvtData((string)respctx["ranking"][i]["avt"]);
						temp.nScore = (int)respctx["ranking"][i]["score"];
							data.Add(temp);
					}
					Base.GetInit().m_WeekTaxis.SendMessage("SetData", data, SendMessageOptions.DontRequireReceiver);
				} else {
					GameData.ShowNotice(nResult);
				}
			});
		}

	void WeekTaxis_Beauty(){
		//跟服务端匹配数据
		CSAskLastWeenkRanking req = new CSAskLastWeenkRanking();
		Singleton<UnityHttpHelper>.InStance().Post(req, 5000, 
		                                           (JsonData respctx) => {						
			int nResult = (int)respctx["result"];
			DebugLogManager.Log("装扮评选赛上周排行榜操作结果:" + nResult);
			// Parsed the same way as the flashing reply; any other result goes to
			// GameData.ShowNotice.
			if(nResult == 2) {
				List<TaxisData> data = new List<TaxisData>();
				for(int i = 0; i < respctx["ranking"].Count; ++i) {					
					TaxisData temp = new TaxisData();
					temp.strUid = (string)respctx["ranking"][i]["uid"];
					temp.strName = (string)respctx["ranking"][i]["name"];
					temp.avtData = GameData.String_To_AvtData((string)respctx["ranking"][i]["avt"]);
					temp.nScore = (int)respctx["ranking"][i]["score"];
					data.Add(temp);
				}
				Base.GetInit().m_WeekTaxis.SendMessage("SetData", data, SendMessageOptions.DontRequireReceiver);
			} else {
				GameData.ShowNotice(nResult);
			}
		});
	}
		
		void Reset(EUI_Type eType){
			m_eType = eType;
			m_Data.Clear();
			m_nState = 0;
			m_Menu_BG.GetComponent<Animator>().Play("show");
			m_Detail_BG.GetComponent<Animator>().Play("init");
			m_UserName_Label.GetComponent<UILabel>().text = string.Empty;
		// Beauty requests one ranking and Display the other. Any other type sends no request.
		if(m_eType == EUI_Type.Beauty) {
			WeekTaxis_Beauty();
		} else if(m_eType == EUI_Type.Display) {
			WeekTaxis_Flashing();
		}
			// Runs before any reply, with the list cleared above. The menu is emptied and the girl
			// is left as she was until SetData is called again.
			SetData(m_Data);
		}
		
		void SetData(List<TaxisData> data){
			m_Data = data;
			m_Menu_BG.SendMessage("SetData", m_Data, SendMessageOptions.DontRequireReceiver);
			// With no entries, the girl and the name label are left untouched.
			if(m_Data.Count > 0)
			{
				GameObject UI = GameObject.FindWithTag("UI");
				UI.GetComponent<Base>().m_Girl.SendMessage("HideAll",SendMessageOptions.DontRequireReceiver);
				UI.GetComponent<Base>().m_Girl.SendMessage("Reset", m_Data[0].avtData, SendMessageOptions.DontRequireReceiver);
				UI.GetComponent<Base>().m_Girl.SendMessage("ShowGirl",SendMessageOptions.DontRequireReceiver);
				m_UserName_Label.GetComponent<UILabel>().text = m_Data[0].strName;
			}
		}
		
		void SetAttire(TaxisData data){
			m_UserName_Label.GetComponent<UILabel>().text = data.strName;
			m_Detail_BG.SendMessage("SetAttire", data, SendMessageOptions.DontRequireReceiver);
			m_BG.SendMessage("SetTime", SendMessageOptions.DontRequireReceiver);
		}
		
		void SetState(int nState){
			m_nState = nState;
			// Any state other than 0 or 1 is stored but changes no animation.
			switch(m_nState){
		case 0:
			m_Menu_BG.GetComponent<Animator>().Play("show");
			m_Detail_BG.GetComponent<Animator>().Play("hide");
			break;
		case 1:
			m_Menu_BG.GetComponent<Animator>().Play("hide");
			m_Detail_BG.GetComponent<Animator>().Play("show");
			break;
			}
		}
		
		void ReturnToLastState(){
				m_nState = 0;
				SetState(m_nState);
		}
		
		
		void Close(){
			GameObject UI = GameObject.FindWithTag("UI");
			// For any other type, only this window closes.
			switch (m_eType) {
			case EUI_Type.Beauty:
				UI.GetComponent<Base>().m_Attire_Beauty.SetActive(true);
				UI.GetComponent<Base>().m_Attire_Beauty.SendMessage("Reset",SendMessageOptions.DontRequireReceiver);
				break;
			case EUI_Type.Display:
				//一番秀
				UI.GetComponent<Base>().m_Attire_Display.SetActive(true);
				UI.GetComponent<Base>().m_Attire_Display.SendMessage("Reset",SendMessageOptions.DontRequireReceiver);
				break;
			}
			gameObject.SetActive(false);
		}

}
