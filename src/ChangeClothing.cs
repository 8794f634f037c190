/*
 * Drives the clothing-change screen in five modes. Reset picks the mode, shows its panel pair and
 * may arm a mission countdown. SetState and ReturnToLastState move the menu and item list through
 * four animation states, and SetPart fills the list with one part's active items. Other objects
 * call in by SendMessage. Update runs two timers: the one-second photo pause started by
 * Take_Picture, and the mission countdown between Play_Start and Play_Complete, which opens the
 * score transition at zero.
 */
using UnityEngine;
using System.Collections.Generic;

public class ChangeClothing : MonoBehaviour 
{
	public GameObject m_Detail_UI;
	public GameObject m_MissionName_Label;
	public GameObject m_BG;
	public GameObject m_Menu_BG;
	public GameObject m_Menu;
	public GameObject m_Detail_BG;
	public GameObject m_Mission_0;
	public GameObject m_Mission_1;
	public GameObject m_Attire_0;
	public GameObject m_Attire_1;
	public GameObject m_Display_0;
	public GameObject m_Display_1;
	public GameObject m_PK_0;
	public GameObject m_PK_1;

	/// <summary>
	/// Set only by Reset; it decides which panels show, what stays visible after a photo, and
	/// whether ShowScore does anything.
	/// </summary>
	private EUI_Type m_eType;
	/// <summary>
	/// Layout state 0 to 3 as played by SetState.
	/// </summary>
	private int m_nState;

	public GameObject m_Score_Obj;
	public GameObject m_Button_Tip;

	public GameObject m_CountDown_BG;

	/// <summary>
	/// True only when the current mission has a time limit, so the countdown panel survives the end
	/// of a photo pause.
	/// </summary>
	private bool m_bShowCountDown =false; 
	public GameObject m_Label_Time;
	/// <summary>
	/// m_bStart and m_bComplete gate MissionCountDown: the timer runs only after Play_Start and
	/// stops once complete is set, by Play_Complete or by reaching zero.
	/// </summary>
	private bool m_bStart =false;
	private bool m_bComplete =false;

	public List<GameObject> m_HideWhileTakePic = new List<GameObject>();
	/// <summary>
	/// Must hold exactly 15 labels in the slot order UpdateNewNum uses, or no badge is updated.
	/// </summary>
	public List<UILabel> m_PartNewNumList = new List<UILabel>();

	/// <summary>
	/// Seconds left in the photo pause; -1 means idle, and any positive value makes SetPart and
	/// ReturnToLastState return early.
	/// </summary>
	private float m_ftTakePicDuration = -1.0f;
	
	void Update()
	{
		// At 60 frames per second the 1.0 s pause lasts about 60 frames, and only the frame that
		// takes it below zero restores the UI.
		if( m_ftTakePicDuration > 0 )
		{
			m_ftTakePicDuration -= Time.deltaTime;
			if( m_ftTakePicDuration < 0 )
			{
				m_ftTakePicDuration = -1.0f;

				// 恢复状态
				SetState( m_nState );
				
				// SetState has replayed the saved layout; now undo the rest of Take_Picture by
				// showing the hidden objects and moving the girl back.
				for( int i=0; i<m_HideWhileTakePic.Count; i++ )
				{
					m_HideWhileTakePic[i].SetActive( true );
				}

				GameObject UI = GameObject.FindWithTag("UI");
				UI.GetComponent<Base>().m_Girl.SendMessage( "ToLeft", SendMessageOptions.RequireReceiver );

				// The score object is hidden unless in PK, the tip unless in mission mode, and the
				// countdown panel unless a time limit is set.
				if( m_eType != EUI_Type.PK )
				{
					m_Score_Obj.SetActive( false );
				}

				if( m_eType != EUI_Type.MissionChange )
				{
					m_Button_Tip.SetActive( false );
				}

				if( m_bShowCountDown ==false )
				{
					m_CountDown_BG.SetActive( false );
				}

				m_BG.SendMessage( "SetTime", SendMessageOptions.RequireReceiver );
			}
		}

		// Runs every frame, also during the photo pause, so a mission timer keeps counting while
		// the UI is hidden.
		MissionCountDown();
	}

	// 开始
	void Play_Start()
	{
		m_bStart =true;
	}

	// 结束
	void Play_Complete()
	{
		m_bComplete =true;
	}


	//----------------倒计时--------------
	private float m_ftDuration = -1.0f;

	/// <summary>
	/// Reset sets m_ftDuration to 36000 s or to the mission's mTimeLimit. Once it drops below zero
	/// it is clamped to 0, the run is marked complete so later calls return early, and the
	/// transition window opens toward the mission score with nID 0.
	/// </summary>
	void MissionCountDown()
	{
		if( m_bStart ==false)
			return;

		if( m_bComplete )
			return;

		m_ftDuration -= Time.deltaTime;

		if( m_ftDuration < 0 )
		{
			m_ftDuration = 0;

			if( m_bComplete == false )
			{
				m_bComplete =true;
			
				TransitionWindow.TransitionInfo Info ;
				Info = new TransitionWindow.TransitionInfo();
				Info.info = TransitionWindow.ETransitionTo.MissionScore;
				Info.nID = 0;
				
				GameObject UI = GameObject.FindWithTag("UI");
				UI.GetComponent<Base>().m_TransitionWindow.SetActive( true );
				UI.GetComponent<Base>().m_TransitionWindow.SendMessage( "SetTransition", Info, SendMessageOptions.RequireReceiver );
			}
		}

		// Shown with one decimal, e.g. 12.34 becomes 12.3; the last frame shows 0.0 because the
		// value was clamped first.
		m_Label_Time.GetComponent<UILabel>().text = string.Format("倒计时\n{0:f1}", m_ftDuration );	
	}


	//------------换装室按钮-----------
	public List<GameObject> m_TypeButtonList = new List<GameObject>();

	/// <summary>
	/// Reset calls this before SetTypeButton, so a mission filter starts from every button usable.
	/// </summary>
	void ActiveAllTypeButton()
	{

		for( int i =0; i< m_TypeButtonList.Count; ++i )
		{
			if(null != m_TypeButtonList[i])
			{
				m_TypeButtonList[i].GetComponent<BoxCollider>().enabled =true;

				// Turning the object off and on runs its OnDisable and OnEnable handlers again, so
				// it redraws for the new collider state.
				m_TypeButtonList[i].SetActive(false);
				m_TypeButtonList[i].SetActive(true);
			}
		}
	}

	//----------------任务换装 按钮过滤-------
	void SetTypeButton( MissionHelper.MissionTle missionTle)
	{
		// Slot i is 1 when the mission disables button i. Each mDisable entry indexes this 16-slot
		// array, so it must lie in 0 to 15; a zero entry only writes slot 0, which is never read.
		int[] Buttons = new int[16];
		
		for( int i =0; i < missionTle.mDisable.Length; ++i )
		{
			if( missionTle.mDisable[i] > 0 )
			{
				Buttons[ missionTle.mDisable[i] ]  =1; //1：禁用装备
			}
			else
				Buttons[ missionTle.mDisable[i] ]  =0; //正常装备
		}

		// Index 0 is the accessory button, handled below. Each other button i is enabled unless
		// Buttons[i] is 1, so the list may hold at most 16 entries.
		for( int i =1; i< m_TypeButtonList.Count; ++i )
		{
			if(null != m_TypeButtonList[i])
			{
				if( Buttons[ i ] > 0 )
				{
					m_TypeButtonList[i].GetComponent<BoxCollider>().enabled =false;
				}
				else
				{
					m_TypeButtonList[i].GetComponent<BoxCollider>().enabled =true;
				}

				m_TypeButtonList[i].SetActive(false);
				m_TypeButtonList[i].SetActive(true);
			}
		}

		//检测 是否屏蔽 项链、耳环、手镯 所有饰品
		bool bOK =true;
		// The accessory button is disabled only when slots 8 through 15 are all disabled; leaving
		// any one of them out, e.g. 12, keeps it enabled.
		for( int i =8; i < 16; i++ )
		{
			if( Buttons[ i ] >0 )
			{
				continue;
			}

			bOK =false;
			break;
		}

		//禁用饰物
		if( bOK )
		{
			m_TypeButtonList[0].GetComponent<BoxCollider>().enabled =false;
		}
		else
		{
			m_TypeButtonList[0].GetComponent<BoxCollider>().enabled =true;
		}
		m_TypeButtonList[0].SetActive(false);
		m_TypeButtonList[0].SetActive(true);
	}

	//-------------状态控制---------------
	void BackingOut()
	{
		//设置相应状态
		m_nState = 0;
		// Returns to state 0 with the init poses as Reset does, but keeps the mode and timers,
		// then refreshes every badge.
		m_Menu_BG.GetComponent<Animator>().Play("show");
		m_Menu.GetComponent<Animator>().Play("init");
		m_Detail_BG.GetComponent<Animator>().Play("init");
		
		RefreshAllPartNewItem();
	}

	
	/// <summary>
	/// Clears the score, tip and countdown, sets the timer to 36000 s, clears the start and
	/// complete flags and re-enables all type buttons, then shows the panel pair for the mode. Any
	/// other mode leaves the panels as they were.
	/// </summary>
	void Reset ( EUI_Type eType )
	{
		m_eType = eType;

		RefreshAllPartNewItem();

		//设置相应状态
		m_nState = 0;
		m_Menu_BG.GetComponent<Animator>().Play("show");
		m_Menu.GetComponent<Animator>().Play("init");
		m_Detail_BG.GetComponent<Animator>().Play("init");
		
		m_Score_Obj.SetActive( false );
		m_Button_Tip.SetActive( false );
		
		ActiveAllTypeButton();
		m_CountDown_BG.SetActive( false );
		m_bShowCountDown =false;
		m_ftDuration =36000;
		m_bStart =false;
		m_bComplete =false;

		if( m_eType == EUI_Type.FreeChange )
		{
			m_MissionName_Label.GetComponent<UILabel>().text = "自由换装";

			m_Mission_0.SetActive( false );
			m_Mission_1.SetActive( false );
			m_Attire_0.SetActive( false );
			m_Attire_1.SetActive( false );
			m_Display_0.SetActive( false );
			m_Display_1.SetActive( false );
			m_PK_0.SetActive( false );
			m_PK_1.SetActive( false );	
		}

		else if( m_eType == EUI_Type.MissionChange )
		{
			// The mission is found by the player's mPoint; if none matches, the label, filter and
			// timer keep Reset's values, but the mission panels and tip still show.
			MissionHelper.MissionTle tmpTle =Singleton< MissionHelper >.InStance().FindMissionTle( Singleton< PlayerHelper >.InStance().mPoint );
			if( null != tmpTle )
			{
				m_MissionName_Label.GetComponent<UILabel>().text = string.Format( "{0}", tmpTle.mName );
				SetTypeButton( tmpTle );

				// A zero mTimeLimit means no countdown; otherwise the label is filled now, before
				// Play_Start starts the timer.
				if( tmpTle.mTimeLimit != 0 )
				{
					m_ftDuration = tmpTle.mTimeLimit;

					m_CountDown_BG.SetActive( true );
					m_bShowCountDown =true;
					m_Label_Time.GetComponent<UILabel>().text = string.Format("倒计时\n{0:f1}", m_ftDuration );	
				}

			}
			
			m_Mission_0.SetActive( true );
			m_Mission_1.SetActive( true );
			m_Attire_0.SetActive( false );
			m_Attire_1.SetActive( false );
			m_Display_0.SetActive( false );
			m_Display_1.SetActive( false );
			m_PK_0.SetActive( false );
			m_PK_1.SetActive( false );

			m_Button_Tip.SetActive(true);
		}
		else if( m_eType == EUI_Type.Beauty )
		{
			m_MissionName_Label.GetComponent<UILabel>().text = GameData.m_strAttireBeautyTheme;

			m_Mission_0.SetActive( false );
			m_Mission_1.SetActive( false );
			m_Attire_0.SetActive( true );
			m_Attire_1.SetActive( true );
			m_Display_0.SetActive( false );
			m_Display_1.SetActive( false );
			m_PK_0.SetActive( false );
			m_PK_1.SetActive( false );	
		}
		else if( m_eType == EUI_Type.Display )
		{
			m_MissionName_Label.GetComponent<UILabel>().text = "参加炫宝赛";

			m_Mission_0.SetActive( false );
			m_Mission_1.SetActive( false );
			m_Attire_0.SetActive( false );
			m_Attire_1.SetActive( false );
			m_Display_0.SetActive( true );
			m_Display_1.SetActive( true );
			m_PK_0.SetActive( false );
			m_PK_1.SetActive( false );
		}
		else if( m_eType == EUI_Type.PK )
		{
			m_MissionName_Label.GetComponent<UILabel>().text = "挑战装扮设定";

			m_Mission_0.SetActive( false );
			m_Mission_1.SetActive( false );
			m_Attire_0.SetActive( false );
			m_Attire_1.SetActive( false );
			m_Display_0.SetActive( false );
			m_Display_1.SetActive( false );
			m_PK_0.SetActive( true );
			m_PK_1.SetActive( true );
			m_Score_Obj.SetActive( true );
		}
		
		// 新手引导
		BroadcastMessage( "RefreshNewbie", SendMessageOptions.RequireReceiver );
	}
	
	private AttireTle.EAvtPart m_Part = AttireTle.EAvtPart.HAIRFRONT;

	/// <summary>
	/// Advances the three covers and stores the part even during the photo pause. Otherwise it
	/// collects templates of the part's items with nActiveFlag 1, skipping IDs without a template,
	/// and sends them to the detail panel; a null depot or an unlisted mode sends an empty list.
	/// </summary>
	void SetPart( AttireTle.EAvtPart part )
	{
		m_Part = part;
		GameObject UI = GameObject.FindWithTag("UI");
		UI.GetComponent<Base>().m_Cover_ChangeAttire.SendMessage( "Cover_Next", SendMessageOptions.RequireReceiver );
		UI.GetComponent<Base>().m_Cover_ChangeAttire_2.SendMessage( "Cover_Next", SendMessageOptions.RequireReceiver );
		UI.GetComponent<Base>().m_Cover_ChangeAttire_3.SendMessage( "Cover_Next", SendMessageOptions.RequireReceiver );
		if( m_ftTakePicDuration > 0 )
		{
			return;
		}

		// 收集数据
		List< AttireTle > AttireTleList = new List< AttireTle >();
		switch( m_eType )
		{
		case EUI_Type.FreeChange:
		case EUI_Type.MissionChange:
		case EUI_Type.Beauty:
		case EUI_Type.Display:
		case EUI_Type.PK:

			AttireInst[] Depot = Singleton<AttrireDepotHelper>.InStance().FindAttireTypeDepot( part );
			if( Depot != null )
			{
				for( int i =0; i<Depot.Length; i++ )
				{
					if( 1 == Depot[i].nActiveFlag )
					{
						AttireTle tmp = Singleton<AttireTleHelper>.InStance().FindAttireTle( Depot[i].nID );
						if( null != tmp )
						{
							AttireTleList.Add( tmp );
						}
					}
				}
			}
			break;



		default:
			break;
		}

		// 设置数据
		m_Detail_BG.SendMessage( "SetClothingData", AttireTleList, SendMessageOptions.RequireReceiver );

		m_BG.SendMessage( "SetTime", SendMessageOptions.RequireReceiver );
	}

	/// <summary>
	/// Parts map to label slots 0 to 14 from HAIRFRONT through BAG; a count of 0 hides the badge,
	/// and any other part changes nothing.
	/// </summary>
	void UpdateNewNum( AttireTle.EAvtPart part )
	{
		if( m_PartNewNumList.Count != 15 )
		{
			return;
		}

		int nNewNum = GetNewItemNum( part );
		switch( part )
		{
		case AttireTle.EAvtPart.HAIRFRONT:
			if( nNewNum > 0 )
			{
				m_PartNewNumList[ 0 ].gameObject.SetActive( true );
				m_PartNewNumList[ 0 ].text = nNewNum.ToString();
			}
			else
			{
				m_PartNewNumList[ 0 ].gameObject.SetActive( false );
			}
			break;

		case AttireTle.EAvtPart.DRESS:
			if( nNewNum > 0 )
			{
				m_PartNewNumList[ 1 ].gameObject.SetActive( true );
				m_PartNewNumList[ 1 ].text = nNewNum.ToString();
			}
			else
			{
				m_PartNewNumList[ 1 ].gameObject.SetActive( false );
			}
			break;

		case AttireTle.EAvtPart.OVERCOAT:
			if( nNewNum > 0 )
			{
				m_PartNewNumList[ 2 ].gameObject.SetActive( true );
				m_PartNewNumList[ 2 ].text = nNewNum.ToString();
			}
			else
			{
				m_PartNewNumList[ 2 ].gameObject.SetActive( false );
			}
			break;

		case AttireTle.EAvtPart.CLOTH:
			if( nNewNum > 0 )
			{
				m_PartNewNumList[ 3 ].gameObject.SetActive( true );
				m_PartNewNumList[ 3 ].text = nNewNum.ToString();
			}
			else
			{
				m_PartNewNumList[ 3 ].gameObject.SetActive( false );
			}
			break;

		case AttireTle.EAvtPart.PANTS:
			if( nNewNum > 0 )
			{
				m_PartNewNumList[ 4 ].gameObject.SetActive( true );
				m_PartNewNumList[ 4 ].text = nNewNum.ToString();
			}
			else
			{
				m_PartNewNumList[ 4 ].gameObject.SetActive( false );
			}
			break;

		case AttireTle.EAvtPart.SOCKS:
			if( nNewNum > 0 )
			{
				m_PartNewNumList[ 5 ].gameObject.SetActive( true );
				m_PartNewNumList[ 5 ].text = nNewNum.ToString();
			}
			else
			{
				m_PartNewNumList[ 5 ].gameObject.SetActive( false );
			}
			break;

		case AttireTle.EAvtPart.SHOOES:
			if( nNewNum > 0 )
			{
				m_PartNewNumList[ 6 ].gameObject.SetActive( true );
				m_PartNewNumList[ 6 ].text = nNewNum.ToString();
			}
			else
			{
				m_PartNewNumList[ 6 ].gameObject.SetActive( false );
			}
			break;

		case AttireTle.EAvtPart.HEADDRESS:
			if( nNewNum > 0 )
			{
				m_PartNewNumList[ 7 ].gameObject.SetActive( true );
				m_PartNewNumList[ 7 ].text = nNewNum.ToString();
			}
			else
			{
				m_PartNewNumList[ 7 ].gameObject.SetActive( false );
			}
			break;

		case AttireTle.EAvtPart.EARRINGS:
			if( nNewNum > 0 )
			{
				m_PartNewNumList[ 8 ].gameObject.SetActive( true );
				m_PartNewNumList[ 8 ].text = nNewNum.ToString();
			}
			else
			{
				m_PartNewNumList[ 8 ].gameObject.SetActive( false );
			}
			break;

		case AttireTle.EAvtPart.NECKLACE:
			if( nNewNum > 0 )
			{
				m_PartNewNumList[ 9 ].gameObject.SetActive( true );
				m_PartNewNumList[ 9 ].text = nNewNum.ToString();
			}
			else
			{
				m_PartNewNumList[ 9 ].gameObject.SetActive( false );
			}
			break;

		case AttireTle.EAvtPart.BRACELET:
			if( nNewNum > 0 )
			{
				m_PartNewNumList[ 10 ].gameObject.SetActive( true );
				m_PartNewNumList[ 10 ].text = nNewNum.ToString();
			}
			else
			{
				m_PartNewNumList[ 10 ].gameObject.SetActive( false );
			}
			break;

		case AttireTle.EAvtPart.WAISTDEC:
			if( nNewNum > 0 )
			{
				m_PartNewNumList[ 11 ].gameObject.SetActive( true );
				m_PartNewNumList[ 11 ].text = nNewNum.ToString();
			}
			else
			{
				m_PartNewNumList[ 11 ].gameObject.SetActive( false );
			}
			break;

		case AttireTle.EAvtPart.ANKLET:
			if( nNewNum > 0 )
			{
				m_PartNewNumList[ 12 ].gameObject.SetActive( true );
				m_PartNewNumList[ 12 ].text = nNewNum.ToString();
			}
			else
			{
				m_PartNewNumList[ 12 ].gameObject.SetActive( false );
			}
			break;

		case AttireTle.EAvtPart.SPECIAL:
			if( nNewNum > 0 )
			{
				m_PartNewNumList[ 13 ].gameObject.SetActive( true );
				m_PartNewNumList[ 13 ].text = nNewNum.ToString();
			}
			else
			{
				m_PartNewNumList[ 13 ].gameObject.SetActive( false );
			}
			break;

		case AttireTle.EAvtPart.BAG:
			if( nNewNum > 0 )
			{
				m_PartNewNumList[ 14 ].gameObject.SetActive( true );
				m_PartNewNumList[ 14 ].text = nNewNum.ToString();
			}
			else
			{
				m_PartNewNumList[ 14 ].gameObject.SetActive( false );
			}
			break;

		default:
			break;
		}
	}

	/// <summary>
	/// Counts items flagged both new and active; e.g. (new, active) pairs (1,1), (1,0) and (0,1)
	/// give 1.
	/// </summary>
	int GetNewItemNum( AttireTle.EAvtPart part )
	{
		int nNewNum = 0;
		AttireInst[] Depot = Singleton<AttrireDepotHelper>.InStance().FindAttireTypeDepot( part );
		for( int i =0; i<Depot.Length; i++ )
		{
			if( 1 == Depot[i].nNewFlag &&
				1 == Depot[i].nActiveFlag )
			{
				++nNewNum;
			}
		}
		return nNewNum;
	}

	void RefreshCurPartNewItem()
	{
		UpdateNewNum( m_Part );
	}

	void RefreshAllPartNewItem()
	{
		UpdateNewNum( AttireTle.EAvtPart.HAIRFRONT );
		UpdateNewNum( AttireTle.EAvtPart.DRESS );
		UpdateNewNum( AttireTle.EAvtPart.OVERCOAT );
		UpdateNewNum( AttireTle.EAvtPart.CLOTH );
		UpdateNewNum( AttireTle.EAvtPart.PANTS );
		UpdateNewNum( AttireTle.EAvtPart.SOCKS );
		UpdateNewNum( AttireTle.EAvtPart.SHOOES );
		UpdateNewNum( AttireTle.EAvtPart.HEADDRESS );
		UpdateNewNum( AttireTle.EAvtPart.HEADDRESS );
		UpdateNewNum( AttireTle.EAvtPart.EARRINGS );
		UpdateNewNum( AttireTle.EAvtPart.NECKLACE );
		UpdateNewNum( AttireTle.EAvtPart.BRACELET );
		UpdateNewNum( AttireTle.EAvtPart.WAISTDEC );
		UpdateNewNum( AttireTle.EAvtPart.ANKLET );
		UpdateNewNum( AttireTle.EAvtPart.SPECIAL );
		UpdateNewNum( AttireTle.EAvtPart.BAG );
	}

	/// <summary>
	/// State 0 shows the lowered menu with the list hidden, and 1 hides the menu background and
	/// shows the list. States 2 and 3 do the same with the menu raised. Any other value is stored
	/// and refreshes badges but plays nothing.
	/// </summary>
	void SetState( int nState )
	{
		m_nState = nState;

		RefreshAllPartNewItem();

		switch( m_nState )
		{
		case 0:
			{
				m_Menu_BG.GetComponent<Animator>().Play ("show");
				m_Menu.GetComponent<Animator>().Play ("down");// 菜单下是UI下
				m_Detail_BG.GetComponent<Animator>().Play ("hide");// 列表上是UI右
			}
			break;

		case 1:
			{
				m_Menu_BG.GetComponent<Animator>().Play ("hide");
				m_Menu.GetComponent<Animator>().Play ("down");// 菜单下是UI下
				m_Detail_BG.GetComponent<Animator>().Play ("show");// 列表上是UI右
			}
			break;

		case 2:
			{
				m_Menu_BG.GetComponent<Animator>().Play ("show");
				m_Menu.GetComponent<Animator>().Play ("up");// 菜单上是UI左
				m_Detail_BG.GetComponent<Animator>().Play ("hide");// 列表左是UI下
			}
			break;

		case 3:
			{
				m_Menu_BG.GetComponent<Animator>().Play ("hide");
				m_Menu.GetComponent<Animator>().Play ("up");// 菜单上是UI左
				m_Detail_BG.GetComponent<Animator>().Play ("show");// 列表左是UI下
			}
			break;

		default:
			break;
		}
	}

	/// <summary>
	/// Sent by ChangeClothingReturn. It advances only the first cover and does nothing during the
	/// photo pause. It steps 3 to 2 and 2 or 1 to 0; state 0 returns without replaying.
	/// </summary>
	void ReturnToLastState()
	{
		GameObject UI = GameObject.FindWithTag("UI");
		UI.GetComponent<Base>().m_Cover_ChangeAttire.SendMessage( "Cover_Next", SendMessageOptions.RequireReceiver );
		if( m_ftTakePicDuration > 0 )
		{
			return;
		}

		if( 3 == m_nState )
		{
			m_nState =2;
		}
		else if( 2 == m_nState )
		{
			m_nState =0;
		}
		else if( 1 == m_nState )
		{
			m_nState =0;
		}
		else
		{
			return;
		}

		SetState( m_nState );
	}
	

	/// <summary>
	/// Hides the listed objects, centers the girl and hides the menu background and list; Update
	/// undoes this after one second.
	/// </summary>
	void Take_Picture()
	{
		m_ftTakePicDuration = 1.0f;

		for( int i=0; i<m_HideWhileTakePic.Count; i++ )
		{
			m_HideWhileTakePic[i].SetActive( false );
		}

		GameObject UI = GameObject.FindWithTag("UI");
		UI.GetComponent<Base>().m_Girl.SendMessage( "ToCenter", SendMessageOptions.RequireReceiver );

		// 收起菜单
		m_Menu_BG.GetComponent<Animator>().Play ("hide");
		m_Detail_BG.GetComponent<Animator>().Play ("hide");
	}


	//---------------退出换装-------
	void Close()
	{
		// Leaving goes through the exit dialog, which receives the current mode.
		GameObject UI = GameObject.FindWithTag("UI");
		UI.GetComponent<Base>().m_Change_Exit_Confirm.SetActive( true );
		UI.GetComponent<Base>().m_Change_Exit_Confirm.SendMessage( "Reset", m_eType, SendMessageOptions.RequireReceiver );
	}


	//-------------显示分数-------
	void ShowScore()
	{
		// The cover advances even when nothing is scored; scoring needs PK mode with the score
		// object visible.
		GameObject UI = GameObject.FindWithTag("UI");
		UI.GetComponent<Base>().m_Cover_ChangeAttire.SendMessage( "Cover_Next", SendMessageOptions.RequireReceiver );

		if( m_Score_Obj.activeSelf == false )
		{
			return;
		}

		if( m_eType != EUI_Type.PK )
		{
			return;
		}

		AvtData AD = new AvtData();
		AD = GameData.m_Avt;
		
		// Eye, mouth and tattoo IDs come from the player, and the rest comes from GameData.m_Avt
		// before scoring.
		AD.nEye_ID = Singleton< PlayerHelper >.InStance().mEyes;
		AD.nMouth_ID = Singleton< PlayerHelper >.InStance().mMouth;
		AD.nTattoo_ID = Singleton< PlayerHelper >.InStance().mAdorn;
		int nScore = GameData.AvtData_To_Score( AD );
		
		//计算分数
		ScoreLerp.ScoreInfo Info;
		Info = new ScoreLerp.ScoreInfo();
		Info.bReset = false;
		Info.ftDestNum = nScore;
		m_Score_Obj.SendMessage( "SetDestNum", Info , SendMessageOptions.RequireReceiver );
	}

	void PressOne( int nID )
	{
		m_Detail_BG.SendMessage( "PressOne", nID ,SendMessageOptions.RequireReceiver );
	}

	void ChangeToDepot()
	{
		// Hides the girl and this screen, then opens the depot with source 3 and part AVTMAX.
		GameObject UI = GameObject.FindWithTag("UI");
		UI.GetComponent<Base>().m_Girl.SetActive( false );
		UI.GetComponent<Base>().m_ChangeClothing.SetActive( false );
		UI.GetComponent<Base>().m_DepotWindow.SetActive( true );
		UI.GetComponent<Base>().m_DepotWindow.SendMessage( "SetSource", 3, SendMessageOptions.RequireReceiver );
		UI.GetComponent<Base>().m_DepotWindow.SendMessage( "Reset", AttireTle.EAvtPart.AVTMAX, SendMessageOptions.RequireReceiver );
	}
	
}
