/*
 * Runs a 1v1 dressing round. Reset loads the theme and clothing IDs, sets a 30 s countdown and
 * shows the first group of five items. Play_Start starts the countdown and Play_Complete stops it.
 * Each pick from a new item type (nID / 1000) advances to the next group until the score button
 * appears. After submitting, GetResult polls the server every 2 s for up to 60 s and, on success,
 * swaps the play screen for the PK result view; running out of either time counts as a loss
 * through CommitFail.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

public class OneVsOne_Play : MonoBehaviour {
	
	public GameObject m_MissionName_Label;
	/*  倒计时间  */
	public GameObject m_Label_Time; 
	public GameObject m_Win_Obj;
	
	public GameObject m_Button_Score;
		
	/// <summary>
	/// The countdown runs only between Play_Start and completion.
	/// </summary>
	bool m_bStart = false;
	bool m_bComplete = false;
	
	SCRetSearchHeartMatch m_Data = new SCRetSearchHeartMatch();	
	List<int> m_AttireData = new List<int>();
	int m_nProgress = -1;
	/// <summary>
	/// Type of the last accepted pick; int.MaxValue means none yet.
	/// </summary>
	int m_nLastType = int.MaxValue;

	public List<GameObject> m_Element_List = new List<GameObject>();	
	
	float m_ftDuration = -1.0f;

	/// <summary>
	/// Start time of result polling; -3600 while polling is not running.
	/// </summary>
	float m_ftGetResult_StartTime = -3600;


	/*   初始化时调用 */
	void Start () {
	
	}
	
	/*   每帧调用  倒计时结束时判定失败 */
	void Update () {
		
		if(!m_bStart) return;
		if(m_bComplete) return;
		
		m_ftDuration -= Time.deltaTime;
		// When time runs out the value is clamped to 0 so the label never shows a negative, and
		// m_bComplete makes CommitFail fire only once.
		if (m_ftDuration<0)
		{
			m_ftDuration=0;
			if (!m_bComplete)
			{
				m_bComplete=true;
				CommitFail();
			}
		}
		
		m_Label_Time.GetComponent<UILabel>().text = 
			string.Format("倒计时 {0:f2} 秒", m_ftDuration);

	}
	
	/*  失败   */
	void CommitFail(){
		
		GameObject objUI = GameObject.FindWithTag("UI");
		
		// Below three wins the plain fail tip is shown; with three or more, the relive window gets
		// the reason text.
		if(Singleton<HeartArenaHelper>.InStance().mWins < 3)
		{		
			objUI.GetComponent<Base>().m_1v1_FailTip.SetActive(true);
			objUI.GetComponent<Base>().m_1v1_FailTip.SendMessage("Reset",SendMessageOptions.DontRequireReceiver);

			
		}else{

			
			//  带入资料
			string m_faild_reason = "时间到，您并未完成此次搭配，但是可以给您一次复活的机会，您是要继续呢还是要退出呢？";
			objUI.GetComponent<Base>().m_1v1_Relive.SetActive(true);
			objUI.GetComponent<Base>().m_1v1_Relive.SendMessage("Reset",m_faild_reason,SendMessageOptions.DontRequireReceiver);
		}




	}
	
	
	
	void Play_Start(){
		m_bStart = true;
	}
	
	void Play_Complete(){
		m_bComplete = true;

	}
	
	void Reset(SCRetSearchHeartMatch data){
		
		m_Data = data;
		m_MissionName_Label.GetComponent<UILabel>().text = m_Data.theme;
		m_Win_Obj.GetComponent<UISprite>().spriteName = 
			string.Format("num-{0}", Singleton<HeartArenaHelper>.InStance().mWins);
		m_Button_Score.SetActive(false);
		
		m_AttireData.Clear();
		for(int i = 0; i < data.cloths.Count; i++)
		{
			m_AttireData.Add(data.cloths[i]);
		}
		m_nLastType = int.MaxValue;
		
		m_nProgress = -1;
		
		// State is reset before ProgressNext, which moves m_nProgress from -1 to 0 and shows group
		// 0.
		m_ftDuration = 30.0f;
		m_bStart = false;
		m_bComplete = false;
		
		ProgressNext();
		
		m_Label_Time.GetComponent<UILabel>().text = 
			string.Format("倒计时 {0:f2} 秒", m_ftDuration);
	}

	void TryOn(int nID){

		GameObject objUI = GameObject.FindWithTag("UI");
		objUI.GetComponent<Base>().m_Theme_BG.SendMessage("ChangeClothing",nID,SendMessageOptions.DontRequireReceiver);
	}
	
	void SelectOne(int nID){
		
		// Example: IDs 12034 and 12999 share type 12, so the second pick is ignored; 13001 then
		// advances.
		if(m_nLastType == nID / 1000) return;
		m_nLastType = nID / 1000;
		ProgressNext();
	}
	
	void ProgressNext(){
		
		// The current element plays "out" only for indices 0 to 15; the -1 of the first call skips
		// it.
		if(m_nProgress >= 0 && m_nProgress < 16)
		{
			m_Element_List[m_nProgress].GetComponent<Animator>().Play("out");
		}
		
		m_nProgress++;
		// Group n uses IDs n*5 to n*5+4. With 20 IDs, groups 0 to 3 are shown and at n = 4 (25 >
		// 20) the score button appears; with 22 IDs the last two are never shown.
		if((m_nProgress + 1) * 5 > m_AttireData.Count)
		{//  至此搭配结束
			m_Button_Score.SetActive(true);
		}else{

			m_Element_List[m_nProgress].GetComponent<Animator>().Play("in");
			List<int> m_DataList = new List<int>();
			int nStartIndex = m_nProgress * 5;
			for( int i = nStartIndex; i < nStartIndex + 5; i++ )
			{
				m_DataList.Add(m_AttireData[i]);
			}
			
			m_Element_List[m_nProgress].SendMessage("Reset",m_DataList,SendMessageOptions.DontRequireReceiver);
		}

	}
	
	/*  进入1V1界面时调用  */
	void OnEnable(){
		StatAgent.EntryScene("1V1");
	}
	
	/*   离开1V1界面时调用  */
	void OnDisable(){
		StatAgent.QuitScene("1V1");
	}

	void GetResult(){
		m_ftGetResult_StartTime = Time.time;
		// The first poll runs at once, then every 2 s; the loading window is reset with 60.0f.
		InvokeRepeating("GetResult_Repeat", 0.0f,2.0f);
		
		Base.GetInit().m_LoadingWindow.SetActive(true);
		Base.GetInit().m_LoadingWindow.SendMessage("Reset",60.0f,SendMessageOptions.DontRequireReceiver);
		
	}

	void GetResult_Repeat(){
		
		// Once 60 s have passed since GetResult, polling stops, the loading window closes and the
		// match counts as lost.
		if (m_ftGetResult_StartTime + 60.0f < Time.time)
		{
			/*  超时错误跳过   */
			CancelInvoke("GetResult_Repeat");
			
			m_ftGetResult_StartTime = -3600;
			Base.GetInit().m_LoadingWindow.SetActive(false);

			/*  超时视为失败  */
			CommitFail();
			return;
		}
		
		
		Singleton<HeartArenaHelper>.InStance().OnAskMatchResult( 
		delegate(JsonData resp_Result)
		{
			// Only result 2 acts; any other code leaves polling running, so the next tick asks
			// again.
			int result = (int)resp_Result["result"];
			
			
			//如果命令执行成功，读取协议，显示相应搜索结果
			if(result == 2)
			{
				string theme = (string)resp_Result["theme"];     //主题
				int succ = (int)resp_Result["succ"];  //成功0  失败1
				int money = (int)resp_Result["money"];//  金币
				string uid = (string)resp_Result["uid"];//  fans
				string name = (string)resp_Result["name"];//  名字
				string avt = (string)resp_Result["avt"];//  着装
				int score= (int)resp_Result["score"];//  分数
				string savt = (string)resp_Result["savt"];//  着装
				int sscore= (int)resp_Result["sscore"];//  分数
				/*  显示对战结果  */
				if (result ==2){
					SCRetHeartMatchResult m_Data =  new SCRetHeartMatchResult();
					m_Data.theme = theme;     //主题
					m_Data.succ = succ;  //成功0  失败1
					m_Data.money = money;//  金币
					m_Data.uid = uid;//  fans
					m_Data.name =name;//  名字
					m_Data.avt = avt;//  着装
					m_Data.score = score;//  分数
					m_Data.savt = savt;//  着装
					m_Data.sscore = sscore;//  分数

					Base.GetInit().m_1v1_Play.SetActive(false);
					Base.GetInit().m_Theme_BG.SendMessage("HideAll",SendMessageOptions.DontRequireReceiver);
					Base.GetInit().m_Theme_BG.SetActive(false);
					// savt dresses m_PK_BG_Ain and avt dresses m_PK_BG_Other; only the Ain side
					// gets background 4.
					AvtData avtData1 =  GameData.String_To_AvtData(savt);
					Base.GetInit().m_PK_BG_Ain.SetActive(true);
					Base.GetInit().m_PK_BG_Ain.SendMessage("Reset",avtData1,SendMessageOptions.DontRequireReceiver);
					Base.GetInit().m_PK_BG_Ain.SendMessage("ShowGirl",SendMessageOptions.DontRequireReceiver);
					Base.GetInit().m_PK_BG_Ain.SendMessage("Change_BG",4,SendMessageOptions.DontRequireReceiver);
					
					AvtData avtData2 =  GameData.String_To_AvtData(avt);
					Base.GetInit().m_PK_BG_Other.SetActive(true);
					Base.GetInit().m_PK_BG_Other.SendMessage("Reset",avtData2,SendMessageOptions.DontRequireReceiver);
					Base.GetInit().m_PK_BG_Other.SendMessage("ShowGirl",SendMessageOptions.DontRequireReceiver);
					
					Base.GetInit().m_1v1_Result.SetActive(true);
					Base.GetInit().m_1v1_Result.SendMessage("DynamicShow",SendMessageOptions.DontRequireReceiver);
					Base.GetInit().m_1v1_Result.SendMessage("Reset",m_Data,SendMessageOptions.DontRequireReceiver);
					
					
					//  停止重复调用
					CancelInvoke("GetResult_Repeat");
					m_ftGetResult_StartTime = -3600;
					Base.GetInit().m_LoadingWindow.SetActive(false);
				}
				
			}

			
		});
	}
	
	
}
