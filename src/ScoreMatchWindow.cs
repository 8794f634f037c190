/*
 * Judge screen for a contest that fetches one contestant at a time, shows her avatar and name, and
 * lets the player rate her. Reset clears state and calls GetOneBeautyData. Its success sends
 * SetBeautyData and SetAinData to the Base's m_Attire_Mark object, and those handlers refresh the
 * girl view and the vote labels. Mark posts a rating and, on success, requests the next
 * contestant. Update refills free votes on a local countdown.
 */
using UnityEngine;
using LitJson;

public class ScoreMatchWindow : MonoBehaviour {

	public GameObject m_Title_Label;
	public GameObject m_UserNameLabel;

	/// <summary>
	/// Seconds left until the next free vote. SetAinData sets it from the server's time value, and
	/// Update restarts it at 180.
	/// </summary>
	private float		m_ftTime = 0.0f;

	public GameObject m_Vote_Label;
	public GameObject m_Label_CountDown;
	public GameObject m_Label_Progress;
	public GameObject m_Button_GetPrize;
		

	private WeekTaxisWindow.TaxisData	m_Data	=	new WeekTaxisWindow.TaxisData();	// 一周评分排行数据
	private SCRetBeautyLady		m_AinData	=	new SCRetBeautyLady();	// 宠幸数据
	void Start () 
	{
		m_Title_Label.GetComponent<UILabel>().text = "评委打分";
	}
	
	void Update()
	{
		
		m_ftTime -= Time.deltaTime;
		// Each time the countdown passes zero, it restarts at 180 seconds and adds one free vote,
		// capped at 10 to match the label's limit.
		if(m_ftTime < 0.0f)
		{
			m_ftTime = 180.0f;
			m_AinData.free++;
			if(m_AinData.free > 10)
			{
				m_AinData.free = 10;
			}
		}
		
		
		m_Vote_Label.GetComponent<UILabel>().text = string.Format("{0}/10可投票次数",m_AinData.free);
		
		// Minutes and seconds come from the remaining time, e.g. 125.7 gives 2 and 5, printed as
		// 2:05 by the zero-padding branch.
		int min = (int)(m_ftTime / 60.0f);
		int sen = (int)(m_ftTime % 60.0f);
		
		if(sen >= 10)
			m_Label_CountDown.GetComponent<UILabel>().text = string.Format("{0}:{1}",min,sen);
		else
			m_Label_CountDown.GetComponent<UILabel>().text = string.Format("{0}:0{1}",min,sen);
		
		// With 10 or more free votes the countdown text is replaced, though the timer keeps
		// running.
		if(m_AinData.free >= 10)
		{
			m_Label_CountDown.GetComponent<UILabel>().text = "full";
		}
	}
	
	// 请求评分女生数据
	private void GetOneBeautyData()
	{
			
		// 请求评分女生数据
		CSAskABeautyLady askData = new CSAskABeautyLady();
		askData.uid = Singleton<PlayerHelper>.InStance().mUID;
		
		// Only result 2 passes contestant and vote data on. Results 12, 20 and 18 open the confirm
		// window with fixed messages, and anything else goes to ShowNotice.
		Singleton<UnityHttpHelper>.InStance().Post(askData, 5000, (JsonData respctx)=>{
			
			int result = (int)respctx["result"];
			
			// 评分女生信息
			string uid = (string)respctx["uid"];
			string name = (string)respctx["name"];
			string avtData = (string)respctx["avt"];
			
			// 评分记录次数信息
			int free = (int)respctx["free"];
			int use = (int)respctx["use"];
			int time = (int)respctx["time"];
			
			DebugLogManager.Log("请求随机参赛选手,操作结果:"+result);
			DebugLogManager.Log("获取到选手信息:"+uid + "  "+name +"  "+ avtData);
			DebugLogManager.Log("自身评审信息:"+ free + "  "+ use +"  " + time);
			
			if(result == 2)
			{
				
				WeekTaxisWindow.TaxisData beauty = new WeekTaxisWindow.TaxisData();
				
				// 参赛选手数据
				beauty.strUid = uid;
				beauty.strName = name;
				beauty.avtData = GameData.String_To_AvtData(avtData);
				
				// 自己评审次数数据
				SCRetBeautyLady ain = new SCRetBeautyLady();
				ain.free = free;
				ain.use = use;
				ain.time = time;
				
				
				GameObject ui = GameObject.FindWithTag("UI");
				// The data travels by message to m_Attire_Mark instead of being assigned here, so
				// it takes effect only in objects that handle SetBeautyData and SetAinData.
				ui.GetComponent<Base>().m_Attire_Mark.SendMessage("SetBeautyData",beauty,SendMessageOptions.DontRequireReceiver);
				ui.GetComponent<Base>().m_Attire_Mark.SendMessage("SetAinData",ain,SendMessageOptions.DontRequireReceiver);

			}
			else if(result == 12)
			{
				Base.GetInit().m_ConfirmWindow.SetActive(true);
				Base.GetInit().m_ConfirmWindow.SendMessage("Reset", "活动时间未到", SendMessageOptions.DontRequireReceiver);
			}
			else if(result == 20)
			{
				Base.GetInit().m_ConfirmWindow.SetActive(true);
				Base.GetInit().m_ConfirmWindow.SendMessage("Reset", "只有你自己参赛了，\n请等待", SendMessageOptions.DontRequireReceiver);
			}
			else if(result == 18)
			{
				Base.GetInit().m_ConfirmWindow.SetActive(true);
				Base.GetInit().m_ConfirmWindow.SendMessage("Reset", "还没有人参赛，\n请等待", SendMessageOptions.DontRequireReceiver);
			}
            else
            {
                GameData.ShowNotice(result);
            }

		});
		
	}
	
	void Reset()
	{
		m_Data.strUid = string.Empty;
		m_Data.strName = string.Empty;
		m_AinData.free = 0;
		m_AinData.use = 0;
		m_AinData.time = 0;
		m_UserNameLabel.GetComponent<UILabel>().text = string.Empty;
		
		GetOneBeautyData();
	}
	
	void SetBeautyData(WeekTaxisWindow.TaxisData data)
	{
		m_Data = data;

		RefreshGirl();
	}
	
	void SetAinData(SCRetBeautyLady data)
	{
		m_AinData = data;
		// The server's time value restarts the local countdown. The prize button's collider is
		// enabled only from 20 uses upward.
		m_ftTime = m_AinData.time;
		m_Label_Progress.GetComponent<UILabel>().text = string.Format("{0}/20获取礼物",m_AinData.use);
		
		if(m_AinData.use >= 20)
		{
			m_Button_GetPrize.GetComponent<BoxCollider>().enabled = true;
		}
		else
		{
			m_Button_GetPrize.GetComponent<BoxCollider>().enabled = false;
		}
		
		m_Button_GetPrize.SetActive (false);
		m_Button_GetPrize.SetActive (true);
	}
	
	void GetPrize()
	{
		// Resets only the local use count and disables the button; no request is sent here.
		m_AinData.use = 0;
		
		m_Label_Progress.GetComponent<UILabel>().text = string.Format("{0}/20获取礼物",m_AinData.use);
		
		m_Button_GetPrize.GetComponent<BoxCollider>().enabled = false;
		
		m_Button_GetPrize.SetActive (false);
		m_Button_GetPrize.SetActive (true);
	}

    private void RefreshGirl()
    {
        GameObject ui = UnityEngine.GameObject.FindWithTag("UI");

        // 先隐藏
        ui.GetComponent<Base>().m_Girl.SendMessage("HideAll", SendMessageOptions.DontRequireReceiver);

        // 设置数据值
        ui.GetComponent<Base>().m_Girl.SendMessage("Reset",
                                                   m_Data.avtData,
                                                   SendMessageOptions.DontRequireReceiver);

        // 显示出来

        ui.GetComponent<Base>().m_Girl.SendMessage("ShowGirl", SendMessageOptions.DontRequireReceiver);




        // 更新名字
        m_UserNameLabel.GetComponent<UILabel>().text = m_Data.strName;
    }
	
	
	/// <summary>
	/// Sends eLv cast to int as the rating. It returns early when strUid is empty or no free votes
	/// remain. That vote check is local, and the count is not lowered here; it changes only through
	/// SetAinData or Update.
	/// </summary>
	void Mark(EMissionEvaLV eLv)
	{

		// 尚未获取评分对象
		if(m_Data.strUid.Length == 0)
			return;

		// 票数不足
		if(m_AinData.free <= 0)
		{
			GameObject ui = UnityEngine.GameObject.FindWithTag("UI");
			
			ui.GetComponent<Base>().m_ConfirmWindow.SetActive(true);
			ui.GetComponent<Base>().m_ConfirmWindow.SendMessage("Reset","没有票了，等一会再来吧。",SendMessageOptions.DontRequireReceiver);

			return;
		}

		CSAskBeautyLadyEva evaData	=	new CSAskBeautyLadyEva();
		evaData.uid					=	Singleton<PlayerHelper>.InStance().mUID;
		evaData.oid					=	m_Data.strUid;
		evaData.eva					=	(int)eLv;
		
		Singleton<UnityHttpHelper>.InStance().Post(evaData, 5000, (JsonData resp)=>{
			
			int result = (int)resp["result"];
			int eva = (int)resp["eva"];
			
			int free = (int)resp["free"];
			int time = (int)resp["time"];
			
			Debug.Log("评价操作结果:"+result+" 评价信息:"+eva +  " " + free + " " + time);
			if(result == 2)
			{
				
				Base.GetInit().m_NewbieTipWindow.SetActive(true);
				Base.GetInit().m_NewbieTipWindow.SendMessage("Reset","评价成功",SendMessageOptions.DontRequireReceiver);
				
				// 刷新评分
				GetOneBeautyData();
				
				//-- 选美比赛评分  --
				Singleton<GameEventDispatcher>.InStance().OnActiveEvent(EGameActionDefine.EACTION_EVENT_BEAUTYCONTEST_RATERCOMPLETE, 0, 0);
			}
            else
            {
                GameData.ShowNotice(result);
            }
		});
		
		// Clearing the uid right after posting makes further taps return early until SetBeautyData
		// supplies the next contestant.
		m_Data.strUid = string.Empty;
		
	}
	
}
