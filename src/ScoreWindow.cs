/*
 * Runs the result screen after a mission. CommitMission resets state, loads the mission template
 * and the previous grade, then starts CalculateScore. That coroutine sums clothing scores, waits a
 * frame and reports to the server. On success it caches gifts, stores the score and calls
 * MissionScore_Start, which starts the clock. Update maps elapsed time to stages 0–6 through
 * CustomEvent, and each stage runs only once because m_nProgress only rises until the next start.
 * Stage 7, which closes the screen, is reached only through Score_Next.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/*
 * 任务完成成绩统计
 * */
public class ScoreWindow : MonoBehaviour {
	
	/// <summary>
	/// m_Mission_Tle is set in CommitMission and used for the name label and, in stage 7, to pick
	/// the follow-up window.
	/// </summary>
	private MissionHelper.MissionTle		m_Mission_Tle = new MissionHelper.MissionTle();
	private int								m_nMissionScore;
	/// <summary>
	/// Gifts returned by the server wait here until stage 6 shows them and clears the list.
	/// </summary>
	private List<ItemDesc>					m_PrizeCache = new List<ItemDesc>();

	public GameObject m_MissionNameLabel;
	
	public GameObject m_Actor_S;
	public GameObject m_Actor_A;
	public GameObject m_Actor_B;
	public GameObject m_Actor_C;
	public GameObject m_Actor_F;
	
	public GameObject m_Result_S;
	public GameObject m_Result_A;
	public GameObject m_Result_B;
	public GameObject m_Result_C;
	public GameObject m_Result_F;
	
	public GameObject m_Result_S_BG;
	public GameObject m_Result_A_BG;
	public GameObject m_Result_B_BG;
	public GameObject m_Result_C_BG;
	public GameObject m_Result_F_BG;
	
	public GameObject m_Text_BG;
	public GameObject m_Text;
	
	public GameObject m_Score_BG;
	
	private float m_ftTime;
	/// <summary>
	/// m_bActive stays false until the server reply starts the sequence, so Update does nothing
	/// before then.
	/// </summary>
	private bool m_bActive = false;
	
	/// <summary>
	/// m_nProgress is the last stage run; -1 means none, so stage 0 can still run.
	/// </summary>
	private int m_nProgress = -1;
	
	/// <summary>
	/// m_Old_Eva is the grade from the stored score before this attempt, or NONE when no status
	/// exists; it is compared with the new grade for unlocking and for the fail tip.
	/// </summary>
	private EMissionEvaLV	m_Old_Eva;

    /* 按钮对象 */
    public GameObject m_Button_Share;
    public GameObject m_Button_Help;
    public GameObject m_Label_Share;
    public GameObject m_Label_Help;
    public GameObject m_Sign_Share_Gold;
    public GameObject m_Sign_Share_Gem;
    public GameObject m_Sign_Help_Gold;
    public GameObject m_Sign_Help_Gem;
    /* 按钮对象 */

    public UIButton shareBtn;
    public UIButton helpBtn;

    // Use this for initialization
    void Start () {
        // Both buttons share one handler, and the string passed here is the value ShareEvent
        // compares against.
        shareBtn.SetUpEvent(new ClickEvent(ShareEvent), "fenxiang");
        helpBtn.SetUpEvent(new ClickEvent(ShareEvent), "qiuzhu");
	}

    private void ShareEvent(object obj)
    {
        if (obj.ToString() == "fenxiang")
        {
            // Random.Range with ints excludes the upper bound, so index is 0 or 1 and picks one of
            // two share texts.
            int index = UnityEngine.Random.Range(0, 2);
            if (index == 0)
            {
                ShareManager.GetInit().Share("#小米的梦想之旅#", "╭( ･ㅂ･)و ~~吼吼~新衣服新发型神马的最喜欢了~~", new ShareDelegate(AddShareGem), "http://www.dreamtrip.example");
            }
            else
            {
                ShareManager.GetInit().Share("#小米的梦想之旅#", "#o(≧v≦)o~~换上这套衣服，感觉自己萌萌哒~~", new ShareDelegate(AddShareGem), "http://www.dreamtrip.example");
            }
        }
        else
        {
            // The help branch shares only when a template exists for the current point, and passes
            // no callback.
            var missionTle = Singleton<MissionHelper>.InStance().FindMissionTle(Singleton<PlayerHelper>.InStance().mPoint);
            if (missionTle != null)
                ShareManager.GetInit().Share("#小米的梦想之旅#", "我在<<" + missionTle.mName + ">>任务中遇到了困难，谁来帮我获得完美评分呢？", (ShareDelegate)null, "http://www.dreamtrip.example");
        }
    }

    private void AddShareGem()
    {
        
    }
	
	void Update () {
		if ( false == m_bActive ) {
			return;
		}
		
		// Seconds since MissionScore_Start: under 1 s is stage 0, 1–3 s stage 1, 3–4 s stage 2,
		// 4–5 s stage 3, 5–7.5 s stage 4, 7.5–9 s stage 5, and 9 s or more stage 6. For example,
		// 4.2 s selects stage 3.
		float ftTime = Time.time - m_ftTime;
		
		if ( ftTime < 1.0f ) {
			CustomEvent( 0 );
		}
		else if ( ftTime < 3.0f ) {
			CustomEvent( 1 );
		}
		else if ( ftTime < 4.0f ) {
			CustomEvent( 2 );
		}
		else if ( ftTime < 5.0f ) {
			CustomEvent( 3 );
		}
		else if ( ftTime < 7.5f ) {
			CustomEvent( 4 );
		}
		else if ( ftTime < 9.0f ) {
			CustomEvent( 5 );
		}
		else {	
			CustomEvent( 6 );
		}
	}
	
	private void CustomEvent( int nProgress ) {
		
		GameObject mUI = GameObject.FindWithTag( "UI" );
		
		// Calls for a stage already run or passed return at once, so each frame in the same window
		// does nothing after the first.
		if ( m_nProgress >= nProgress ) {
			return;
		}
		
		m_nProgress = nProgress; 
		
		EMissionEvaLV m_Eva;
		// The grade is recomputed from m_nMissionScore on every call rather than stored.
		m_Eva = Common.MissionEvaLvByScore( m_nMissionScore );
		
		switch( m_nProgress ) {
			
		case 0:
			{
				
			}
			break;
		case 1:
			{
				//马上开始滚动数字
				ScoreLerp.ScoreInfo	m_Info;
				m_Info = new ScoreLerp.ScoreInfo();
				// bReset with a target of the full score starts the score display counting toward
				// that value.
				m_Info.bReset = true;
				m_Info.ftDestNum = m_nMissionScore;
				m_Score_BG.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);
				m_Score_BG.SendMessage("SetDestNum", m_Info, SendMessageOptions.DontRequireReceiver );
			}
			break;
		case 2:
			{
				//立即开始弹出评定框
				m_Score_BG.SendMessage("Show", SendMessageOptions.DontRequireReceiver );
			}
			break;
		case 3:
			{
				//立即开始弹评分背景
				switch( m_Eva ) {
				case EMissionEvaLV.EMISSIONEVA_LV_S:
					m_Result_S_BG.SetActive(true);		
					m_Result_S_BG.SendMessage("Reset", SendMessageOptions.DontRequireReceiver );
					m_Result_S_BG.SendMessage("Show", SendMessageOptions.DontRequireReceiver );
					break;
				case EMissionEvaLV.EMISSIONEVA_LV_A:
					m_Result_A_BG.SetActive(true);		
					m_Result_A_BG.SendMessage("Reset", SendMessageOptions.DontRequireReceiver );
					m_Result_A_BG.SendMessage("Show", SendMessageOptions.DontRequireReceiver );
					break;
				case EMissionEvaLV.EMISSIONEVA_LV_B:
					m_Result_B_BG.SetActive(true);		
					m_Result_B_BG.SendMessage("Reset", SendMessageOptions.DontRequireReceiver );
					m_Result_B_BG.SendMessage("Show", SendMessageOptions.DontRequireReceiver );
					break;
				case EMissionEvaLV.EMISSIONEVA_LV_C:
					m_Result_C_BG.SetActive(true);		
					m_Result_C_BG.SendMessage("Reset", SendMessageOptions.DontRequireReceiver );
					m_Result_C_BG.SendMessage("Show", SendMessageOptions.DontRequireReceiver );
					break;
				case EMissionEvaLV.EMISSIONEVA_LV_F:
					m_Result_F_BG.SetActive(true);		
					m_Result_F_BG.SendMessage("Reset", SendMessageOptions.DontRequireReceiver );
					m_Result_F_BG.SendMessage("Show", SendMessageOptions.DontRequireReceiver );
					break;
				default:
					break;
				}
			}
			break;
		case 4:
			{
				//立即开始弹出评分
				int nEnery = 0;
				switch( m_Eva ) {
				case EMissionEvaLV.EMISSIONEVA_LV_S:
					m_Result_S.SetActive(true);		
					m_Result_S.SendMessage("Reset", SendMessageOptions.DontRequireReceiver );	
					nEnery = 10;
					break;
				case EMissionEvaLV.EMISSIONEVA_LV_A:
					m_Result_A.SetActive(true);		
					m_Result_A.SendMessage("Reset", SendMessageOptions.DontRequireReceiver );	
					nEnery = 3;
					break;
				case EMissionEvaLV.EMISSIONEVA_LV_B:
					m_Result_B.SetActive(true);		
					m_Result_B.SendMessage("Reset", SendMessageOptions.DontRequireReceiver );	
					nEnery = 2;
					break;
				case EMissionEvaLV.EMISSIONEVA_LV_C:
					m_Result_C.SetActive(true);		
					m_Result_C.SendMessage("Reset", SendMessageOptions.DontRequireReceiver );	
					nEnery = 1;
					break;
				case EMissionEvaLV.EMISSIONEVA_LV_F:
					m_Result_F.SetActive(true);		
					m_Result_F.SendMessage("Reset", SendMessageOptions.DontRequireReceiver );
					nEnery = 0;
					break;
				default:
					break;
				}
			}
			break;
		case 5:
			{
				//猫语出现
				m_Text.GetComponent<UILabel>().text = Singleton<CatHelper>.InStance().CatQuote(m_Eva);
				m_Text_BG.SetActive(true);
				
				if ( m_Eva == EMissionEvaLV.EMISSIONEVA_LV_F ) {
					mUI.GetComponent<Base>().m_NewbieTipWindow.SetActive(true);
					mUI.GetComponent<Base>().m_NewbieTipWindow.SendMessage("Reset", "好可惜，任务失败了，F评价将扣除4点体力，请谨慎选择合适的服装喔~！", SendMessageOptions.DontRequireReceiver);
				}
				
				// The fail tip appears when both the previous and the new grade are at or below F
				// in enum order.
				if ( m_Old_Eva <= EMissionEvaLV.EMISSIONEVA_LV_F && m_Eva <= EMissionEvaLV.EMISSIONEVA_LV_F ) {
					mUI.GetComponent<Base>().m_FailTipWindow.SetActive(true);
					mUI.GetComponent<Base>().m_FailTipWindow.SendMessage("Reset", SendMessageOptions.DontRequireReceiver );
				}
			}
			break;
		case 6:
			{//礼品出现
                for (int i = 0; i < m_PrizeCache.Count; i++)
                {
                    GameData.ShowItemGet(m_PrizeCache[i]);
                }
                m_PrizeCache.Clear();

                m_Button_Share.SetActive(true);
                m_Button_Help.SetActive(true);

                // Both labels wrap a fixed amount in color tags, where "[-]" closes the preceding
                // color.
                string tempStr = "2";
                m_Sign_Share_Gold.SetActive(false);
                m_Sign_Share_Gem.SetActive(true);
                m_Label_Share.GetComponent<UILabel>().text = string.Format("{0}分享 {1}{2}{3}{4}", "[3D2839]", "[-]", "[FF7F34]", tempStr, "[-]");

                tempStr = "2";
                m_Sign_Help_Gold.SetActive(false);
                m_Sign_Help_Gem.SetActive(true);
                m_Label_Help.GetComponent<UILabel>().text = string.Format("{0}求助 {1}{2}{3}{4}", "[3D2839]", "[-]", "[FF7F34]", tempStr, "[-]");
            }
			break;
		case 7:
			{
				// For a grade of S or above in enum order, stage 7 only shows the egg and stops;
				// the screen stays open.
				if ( m_Eva >= EMissionEvaLV.EMISSIONEVA_LV_S ) {
					//显示人造蛋
					mUI.GetComponent<Base>().m_Egg.SetActive(true);
					mUI.GetComponent<Base>().m_Egg.SendMessage("Reset", m_nMissionScore, SendMessageOptions.DontRequireReceiver );
					break;
				}
				
				//隐藏表情
				mUI.GetComponent<Base>().m_Girl.SendMessage("HideAll", SendMessageOptions.DontRequireReceiver );
				mUI.GetComponent<Base>().m_Girl.SetActive(false);
				
				//隐藏文字
				HideAll();
				
				//隐藏ScoreWindow
				mUI.GetComponent<Base>().m_MissionScore.SetActive(false);
				
				// After-talk lines open the event window for this mission; otherwise a loading
				// overlay is shown, and ToWorldMap runs 1.25 s later, just before the 1.3 s
				// overlay ends.
				if ( null != m_Mission_Tle ) {
                    if (m_Mission_Tle.mAfterTalk.Count > 0)
                    {
                        Base.GetInit().m_EventWindow.SetActive(true);
                        Base.GetInit().m_EventWindow.SendMessage("Reset", m_Mission_Tle.mMissionID, SendMessageOptions.DontRequireReceiver);
                    }
                    else
                    {
                        SmallLoading.GetInit().Open(1.3f, false, true);
                        base.Invoke("ToWorldMap", 1.25f);
                    }
				}
			}
			break;
		default:
			break;
		}
	}

    /// <summary>
    /// Reopens the world map and asks Base to change level; it is reached only through the delayed
    /// Invoke in stage 7.
    /// </summary>
    private void ToWorldMap()
    {
        Base.GetInit().m_WorldMapWindow.SetActive(true);
        Base.GetInit().m_WorldMapWindow.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);
        Base.GetInit().SendMessage("ChangeLevel", SendMessageOptions.DontRequireReceiver);
    }
	
	/// <summary>
	/// Returns the screen to its empty state: the score display counts to 0, and every actor,
	/// grade, grade background and quote is hidden.
	/// </summary>
	private void HideAll() {
		m_Score_BG.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);
		
		ScoreLerp.ScoreInfo	m_Info;
		m_Info = new ScoreLerp.ScoreInfo();
		m_Info.bReset = true;
		m_Info.ftDestNum = 0.0f;
		
		m_Score_BG.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);
		m_Score_BG.SendMessage("SetDestNum", m_Info, SendMessageOptions.DontRequireReceiver );
		
		m_Actor_S.SetActive(false);
		m_Actor_A.SetActive(false);
		m_Actor_B.SetActive(false);
		m_Actor_C.SetActive(false);
		m_Actor_F.SetActive(false);
		
		m_Result_S.SetActive(false);
		m_Result_A.SetActive(false);
		m_Result_B.SetActive(false);
		m_Result_C.SetActive(false);
		m_Result_F.SetActive(false);
		
		m_Result_S_BG.SetActive(false);
		m_Result_A_BG.SetActive(false);
		m_Result_B_BG.SetActive(false);
		m_Result_C_BG.SetActive(false);
		m_Result_F_BG.SetActive(false);
		
		m_Text_BG.SetActive(false);
		m_Text.GetComponent<UILabel>().text = string.Empty;
	}
	
	/// <summary>
	/// While the timed sequence runs, the advance request is ignored until stage 6 has been
	/// reached; when inactive, stage 7 runs at once.
	/// </summary>
	private void Score_Next() {
		
		if ( m_bActive ) {
			
			if ( m_nProgress < 6 ) {
				return;
			}
			
			CustomEvent( 7 );
		}
		else {
			CustomEvent( 7 );
		}
		
		Debug.Log( string.Format( "Score_Next {0} {1} {2}", m_bActive, m_nProgress, m_nMissionScore ) );
	}
	
	//任务完成后，发送任务完成，服务器返回后，开始显示
	private void CommitMission() {
		// m_bActive is cleared first, so Update stops while the new score is computed and sent.
		m_bActive = false;
		m_ftTime = Time.time;
		m_nProgress = -1;
		
		//任务模板
		m_Mission_Tle = Singleton<MissionHelper>.InStance().FindMissionTle( Singleton<PlayerHelper>.InStance().mPoint );
		
		// Without a template nothing more happens, and the screen stays inactive.
		if ( null == m_Mission_Tle ) {
			Debug.Log("向服务器提交任务，任务模板为空");
			return;
		}
		
		m_Button_Share.SetActive(false);
		m_Button_Help.SetActive(false);
		
		m_Text_BG.SetActive(false);
		m_Text.GetComponent<UILabel>().text = string.Empty;
		
		//计算评定成绩
		MissionStatus mStatus;
		// The stored status for the current point supplies the previous grade; null means the
		// mission has no earlier result.
		mStatus = Singleton<PlayerMissionHelper>.InStance().FindMapMissionStatus( Singleton<PlayerHelper>.InStance().mPoint );
		if ( null == mStatus ) {
			m_Old_Eva = EMissionEvaLV.EMISSIONEVA_LV_NONE;
		}
		else {
			m_Old_Eva = Common.MissionEvaLvByScore( mStatus.score );
		}
		
		StartCoroutine( CalculateScore() );
	}
	
	/// <summary>
	/// Sums MissionEvaluateClothScore over avatar parts 0 to 15, skipping parts whose value is not
	/// above zero, then sends the total. For example, two worn parts scoring 30 and 45 give 75.
	/// </summary>
	private IEnumerator CalculateScore() {
		m_nMissionScore = 0;
		
		int nScore = 0;
		for ( int i=0; i<16; i++ ) {
			int nAttire = GameData.GetAvtInfo( (AttireTle.EAvtPart)i );
			if ( nAttire > 0 ) {
				nScore += Singleton<MissionHelper>.InStance().MissionEvaluateClothScore( Singleton<PlayerHelper>.InStance().mPoint, nAttire );
			}
		}

        // One frame passes between the sum and the request.
        yield return true;

        int nPoint = GameData.MissionID_To_MissionPointID(Singleton<PlayerHelper>.InStance().mPoint);
        Singleton<PlayerMissionHelper>.InStance().OnAskFinishMapMission(nPoint, nScore, (Action<LitJson.JsonData>)(resp =>
        {
            int num1 = (int)resp["result"];
            // Only result 2 starts the display; other codes show a notice, and the screen remains
            // inactive.
            if (num1 == 2)
            {
                for (int i = 0; i < resp["gift"].Count; ++i)
                {
                    ItemDesc itemDesc = new ItemDesc();
                    itemDesc.type = (int)resp["gift"][i]["type"];
                    itemDesc.param = (int)resp["gift"][i]["param"];
                    this.m_PrizeCache.Add(itemDesc);
                }
                this.m_nMissionScore = nScore;
                GameData.Dispose_MissionData();
                EMissionEvaLV evaLvByScore = Common.MissionEvaLvByScore(this.m_nMissionScore);
                // A jump from F or below to C or above marks the next point as new, but only if it
                // is on the same map and its id is not above the player's highest active point.
                if (this.m_Old_Eva <= EMissionEvaLV.EMISSIONEVA_LV_F && evaLvByScore >= EMissionEvaLV.EMISSIONEVA_LV_C)
                {
                    MissionPoint missionPoint1 = Singleton<MapHelper>.InStance().FindMapMissionPoint(nPoint);
                    if (missionPoint1 != null)
                    {
                        MissionPoint missionPoint2 = Singleton<MapHelper>.InStance().FindMapMissionPoint(missionPoint1.nNextPoint);
                        if (missionPoint2 != null && missionPoint1.nMap == missionPoint2.nMap && missionPoint2.nID <= (long)Singleton<PlayerHelper>.InStance().nMaxActivePoint)
                            Base.m_nNewMissionPoint = missionPoint2.nID;
                    }
                }
                this.MissionScore_Start();
            }
            else
                GameData.ShowNotice(num1);
        }));
	}
	
	/// <summary>
	/// Resets the clock and progress so that Update starts again at stage 0, and shows the actor
	/// that matches the grade.
	/// </summary>
	private void MissionScore_Start() {
		m_bActive = true;
		m_ftTime = Time.time;
		m_nProgress = -1;
		
		//演员
		EMissionEvaLV m_Eva;
		m_Eva = Common.MissionEvaLvByScore( m_nMissionScore );
		
		switch ( m_Eva ) {
		case EMissionEvaLV.EMISSIONEVA_LV_S:
			m_Actor_S.SetActive(true);		
			break;
		case EMissionEvaLV.EMISSIONEVA_LV_A:
			m_Actor_A.SetActive(true);		
			break;
		case EMissionEvaLV.EMISSIONEVA_LV_B:
			m_Actor_B.SetActive(true);		
			break;
		case EMissionEvaLV.EMISSIONEVA_LV_C:
			m_Actor_C.SetActive(true);		
			break;
		case EMissionEvaLV.EMISSIONEVA_LV_F:
			m_Actor_F.SetActive(true);		
			break;
		default:
			break;
		}
		
		//任务名称
		if ( null != m_Mission_Tle ) {
			m_MissionNameLabel.GetComponent<UILabel>().text = string.Format("{0}", m_Mission_Tle.mName );
		}
	}
}
