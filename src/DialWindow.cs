/*
 * Runs the business-street exploration wheel. Dial_Start checks the street's power cost. RollStart
 * and the per-frame UpdateRoll then step a highlight through the pointer objects at a slowing
 * pace. When the steps run out, the landing index goes with the street ID to BusinessStreetHelper,
 * and the reply is shown as item gains or a notice. Reset stores the street ID, hides the buttons
 * and redraws the highlight; the buttons stay hidden while the wheel turns.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

// 商业街的转盘窗口

public class DialWindow : MonoBehaviour 
{
	public GameObject				m_Title_Label; 
	public GameObject 				m_Button_Exit;
	public GameObject 				m_Button_Start;

	public List<GameObject>			m_PointerList = new List<GameObject>();		// 进度指针容器

	// variable for roll
	private float					m_ftLastRollTime = -3600.0f;				// 上一次滚动指针的时间
	private float					m_ftRollInterval = 0.100f;					// 转动的间隔(越变越大)
	private int						m_nCurIndex = 0;							// 目前的指针指向
	private int						m_nRollNum = 0;								// 距目标指向的剩余步数

	private int						m_nStreetID = 0;							// 商业街ID

	void Start()
	{
		m_Title_Label.GetComponent<UILabel>().text = "探索";
	}

	void Update()
	{
		UpdateRoll();
	}

	// event for roll
	void RollStart()	// 初始化
	{
		// Random.Range with ints excludes the upper bound, so a roll lasts 15 to 19 steps.
		m_nRollNum = Random.Range( 15, 20 );

		// The first step comes only after the 0.4 s offset plus the interval, about 0.45 s after
		// the start.
		m_ftLastRollTime = Time.time + 0.4f;
		m_ftRollInterval = 0.05f;
	}

	private void UpdateRoll()
	{
		if( m_nRollNum > 0 && m_ftLastRollTime + m_ftRollInterval < Time.time )
		{
			m_ftLastRollTime = Time.time;

			// Each step lengthens the wait by 5 ms, so the pointer slows: the 15th step waits 0.05
			// + 14 × 0.005 = 0.12 s.
			m_ftRollInterval += 0.005f;

			m_nRollNum--;
            // The index advances only while more than one step remains after the decrement, so a
            // roll of N steps moves the highlight N−2 places; 15 steps from index 0 land on 13 % 6
            // = 1.
            if (m_nRollNum > 1)
            {
                m_nCurIndex++;
            }
			m_nCurIndex = m_nCurIndex%6;

			if( m_nRollNum == 0 )	// 结束了
			{
                Singleton<BusinessStreetHelper>.InStance().OnAskExplorBusinessStreet(m_nStreetID, m_nCurIndex, (resp) =>
				{
					int result = (int)resp["result"];
					if( result == (int)OpResult.OpResult_Succeed )
					{
						for( int i=0; i<resp["prize"].Count; ++i )
						{
							GameData.ShowItemGet( new ItemDesc{type=(int)resp["prize"][i]["type"],param=(int)resp["prize"][i]["param"]} );
						}
					}
					else
					{
						GameData.ShowNotice( (OpResult)result );
					}
				});

				// The buttons come back at once, without waiting for the server reply.
				ShowButton();
			}

			// 更新高亮指针
			for( int i=0; i<m_PointerList.Count; ++i )
			{
				if( i == m_nCurIndex )
				{
					m_PointerList[i].SetActive( true );
				}
				else
				{
					m_PointerList[i].SetActive( false );
				}
			}
		}
	}

	private void Reset( int nStreetID )	// 重置
	{
		m_nStreetID = nStreetID;

		HideButton();
		
		// 更新高亮指针
		for( int i=0; i<m_PointerList.Count; ++i )
		{
			if( i == m_nCurIndex )
			{
				m_PointerList[i].SetActive( true );
			}
			else
			{
				m_PointerList[i].SetActive( false );
			}
		}
	}

	private void HideButton()
	{
		m_Button_Exit.SetActive( false );
		m_Button_Start.SetActive( false );
	}

	private void ShowButton()
	{
		m_Button_Exit.SetActive( true );
		m_Button_Start.SetActive( true );
	}

	// events for self
	private void Dial_Start()
	{
		BusinessStreetHelper.BusinssStreetTle tle = Singleton<BusinessStreetHelper>.InStance().FindBusinessStreet(m_nStreetID);
		if( tle != null )
		{
			if( Singleton<PlayerHelper>.InStance().GetPower() < tle.nPower )	// 体力不足
			{
				Base.GetInit().m_PayTipWindow.SetActive( true );
				Base.GetInit().m_PayTipWindow.SendMessage("Reset",EUI_Type.PayTip_Power,SendMessageOptions.DontRequireReceiver );
			}
			else
			{
				RollStart();
				HideButton();
				Base.GetInit().m_Street_Scene.BroadcastMessage("RollStart", SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	private void Close()
	{
		HideButton();
		Base.GetInit().m_Street_Scene.SendMessage("GirlGetOut",SendMessageOptions.DontRequireReceiver );
	}
}
