/*
 * Runs the egg-smashing lottery. Reset shows a rank badge from the score, previews cached prizes
 * on the eggs and restarts a timed sequence that Update plays through CustomEvent. Each egg click
 * goes through Egg_Click to a single server draw, while BuyAll asks for one batch draw that fills
 * every egg still closed. m_IndexList holds the closed eggs, and m_nTotalCount counts successful
 * single draws so SetPrice can hand each egg the next cost.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using LitJson;

// 单身派对砸蛋窗口

public class EggWindow : MonoBehaviour 
{
	// references 
	public GameObject									m_Button_BuyAll;
	public GameObject 									m_Label_BuyAll;
	public GameObject 									m_Button_Close;
	public GameObject 									m_Label_Close;
	public GameObject 									m_PriceLabel;
	public GameObject 									m_Riffle_Obj;
	public GameObject 									m_Tip_Obj;
	public GameObject 									m_S_Obj;
	public GameObject 									m_SS_Obj;
	public GameObject 									m_SSS_Obj;

	// static 

	public List<GameObject>								m_EggList = new List<GameObject>();
	public List<GameObject>								m_Effect_List = new List<GameObject> ();

	// dynamic
	private List<int>									m_IndexList = new List<int>();    // 不允许重复抽奖 0-4	
	private int											m_nTotalCount = 0;
    private float m_ftTime;
    private int m_nProgress = -1;	

	void Start()
	{
		m_Label_Close.GetComponent<UILabel>().text = "关闭";
		m_Label_BuyAll.GetComponent<UILabel>().text = "6000  一键抽取";
	}

	void Update()
	{
		// 有限自定义
        float delta = Time.time - m_ftTime;
		// Time since Reset picks the stage: stage 0 before 3 s, stage 1 from 3 to 6 s, then stage
		// 2; at 4.2 s this calls CustomEvent(1).
		if( delta < 3.000f )
		{
			CustomEvent(0);
		}
		else if( delta < 6.000f )
		{
			CustomEvent(1);
		}
		else
		{
			CustomEvent(2);
		}
	}

	void CustomEvent( int nProgress )
	{
		// Stages only move forward and each runs once, because the call returns when m_nProgress
		// has already reached it; Reset sets it back to -1.
		if( m_nProgress >= nProgress ) return;
		m_nProgress = nProgress;

		switch( m_nProgress )
		{
		case 0:
			{

			}
			break;
		case 1:
			{
				for( int i=0; i<m_EggList.Count; ++i )
				{
					m_EggList[i].SetActive(false);
				}
				if (null != (object)m_Riffle_Obj)
				{
					m_Riffle_Obj.SetActive(true);
				}
				for( int i=0; i<m_Effect_List.Count; ++i )
				{
					m_Effect_List[i].SetActive( false );
					// Turning each effect off and on again re-runs its enable logic, restarting
					// it.
					m_Effect_List[i].SetActive( true );
				}
			}
			break;
        case 2:
            {
                if (null != (object)m_Riffle_Obj)
				{
					m_Riffle_Obj.SetActive(false);
				}

                for (int i = 0; i < m_EggList.Count; ++i)
                {
                    m_EggList[i].SetActive(true);
                    m_EggList[i].SendMessage("Reset", SendMessageOptions.DontRequireReceiver);
                }

                // Stage 2 re-covers the eggs through their Reset, and only now do the close and
                // buy-all buttons become clickable.
                m_Button_Close.GetComponent<BoxCollider>().enabled = true;
                m_Button_Close.SetActive(false);
                m_Button_Close.SetActive(true);

				m_Button_BuyAll.GetComponent<BoxCollider>().enabled = true;
				m_Button_BuyAll.SetActive(false);
				m_Button_BuyAll.SetActive(true);
            }
            break;
        default:
            break;
		}
	}

	private void Egg_Click(int nIndex)
	{
		if( nIndex >=0 && nIndex < m_Effect_List.Count )
		{
			m_Effect_List[ nIndex ].SetActive (false);
			m_Effect_List [ nIndex ].SetActive (true);
		}

		Debug.Log(string.Format("执行砸蛋操作{0}",nIndex));

		// The egg leaves the closed list before the request is sent, whatever the reply turns out
		// to be.
		m_IndexList.Remove( nIndex );
		// With the last egg drawn, nothing is left for a batch draw, so buy-all is disabled.
		if( m_IndexList.Count == 0 )
		{
			m_Button_BuyAll.GetComponent<BoxCollider>().enabled = false;
			m_Button_BuyAll.SetActive(false);
			m_Button_BuyAll.SetActive(true);
		}
        
		Singleton<MissionLottoHelper>.InStance().OnAskMissionLotto( resp =>
			{
				int result = (int)resp["result"];
				if( result == (int)OpResult.OpResult_Succeed )
				{
					ItemDesc itemShow = new ItemDesc();
					itemShow.type = (int)resp["prize"]["type"];
					itemShow.param = (int)resp ["prize"]["param"];

					GameData.ShowItemGet(itemShow);
					
					m_EggList[nIndex].SendMessage("SetEggResult", itemShow,SendMessageOptions.DontRequireReceiver);
					m_nTotalCount++;
					SetPrice();
				}
				else
				{
					GameData.ShowNotice((OpResult)result);
				}
			});
	}

	private void BuyAll()
	{
		// The batch costs 6000 of money, matching the button text; without enough, the gold pay
		// tip opens and no request is sent.
		if( Singleton<PlayerHelper>.InStance().GetMoney() < 6000 )
		{
			Base.GetInit().m_PayTipWindow.SetActive( true );
			Base.GetInit().m_PayTipWindow.SendMessage("Reset",EUI_Type.PayTip_Gold,SendMessageOptions.DontRequireReceiver );
			return;
		}

        Singleton<MissionLottoHelper>.InStance().OnAskMissionLottoBatch( resp =>
        {
            int result = (int)resp["result"];
            if (result == (int)OpResult.OpResult_Succeed)
            {
                int nCost = (int)resp["gold"];
                List<ItemDesc> prizeList = new List<ItemDesc>();
                for (int i = 0; i < resp["prizes"].Count; ++i)
                {
                    ItemDesc item = new ItemDesc();
                    item.type = (int)resp["prizes"][i]["type"];
                    item.param = (int)resp["prizes"][i]["param"];
                    prizeList.Add(item);
                }

                // Prizes go in order to the eggs still closed. With eggs 1 and 3 drawn, the list
                // is [0, 2, 4], so prizes 0, 1 and 2 land on eggs 0, 2 and 4; the reply must hold
                // no more prizes than there are closed eggs.
                for( int i=0; i<prizeList.Count; ++i )
                {
                    int nIndex = m_IndexList[ i ];
                    m_EggList[ nIndex ].SendMessage("SetEggResult", prizeList[i],SendMessageOptions.DontRequireReceiver);

                    GameData.ShowItemGet(prizeList[i]);
                }

                m_IndexList.Clear();

                m_Button_BuyAll.GetComponent<BoxCollider>().enabled = false;
				m_Button_BuyAll.SetActive(false);
				m_Button_BuyAll.SetActive(true);
            }
            else
            {
                GameData.ShowNotice((OpResult)result);
            }
        });
	}

	private void Reset( int nScore )
	{
		m_S_Obj.SetActive (false);
		m_SS_Obj.SetActive (false);
		m_SSS_Obj.SetActive (false);

		// A score of 30000 or below shows S, 30001 to 40000 shows SS, and anything higher shows
		// SSS.
		if (nScore < 30001) 
		{
			m_S_Obj.SetActive (true);
		}
		else if( nScore < 40001 )
		{
			m_SS_Obj.SetActive(true);
		}
		else
		{
			m_SSS_Obj.SetActive(true);
		}

		m_Tip_Obj.SetActive (true);
		m_nTotalCount = 0;
		m_PriceLabel.GetComponent<UILabel> ().text = string.Empty;
		SetPrice ();

        m_ftTime = Time.time;
        m_nProgress = -1;
        // Cached prizes are shown on the eggs for the preview; the cache must not hold more
        // entries than m_EggList.
        for (int i = 0; i < Singleton<MissionLottoHelper>.InStance().mPrizesCache.Count; ++i)
        {
            m_EggList[i].SendMessage("SetEggResult", Singleton<MissionLottoHelper>.InStance().mPrizesCache[i],SendMessageOptions.DontRequireReceiver);
        }

        m_Button_Close.GetComponent<BoxCollider>().enabled = false;
        m_Button_Close.SetActive(false);
        m_Button_Close.SetActive(true);

		m_Button_BuyAll.GetComponent<BoxCollider>().enabled = false;
		m_Button_BuyAll.SetActive(false);
		m_Button_BuyAll.SetActive(true);

		for( int i = 0; i < m_Effect_List.Count; ++i )
		{
			m_Effect_List[ i ].SetActive( false );
		}

		m_IndexList.Clear();
		m_IndexList.Add(0);
		m_IndexList.Add(1);
		m_IndexList.Add(2);
		m_IndexList.Add(3);
		m_IndexList.Add(4);
	}

	private void SetPrice()
	{
		string strShow = "抽奖结束";

		int[] cost = Singleton<MissionLottoHelper>.InStance().mMissionLottoCostGem;
		// The draw count picks the next cost. For a cost table {0, 20, 50}, the first draw is free
		// and the second costs 20; after three draws the end text shows and the eggs keep their
		// last price.
		if( m_nTotalCount < cost.Length )
		{
			if( cost[m_nTotalCount] == 0 )
			{
				strShow = "本次抽奖免费";
			}
			else
			{
                strShow = string.Format("本次抽奖需要花费 {0} 宝石", cost[m_nTotalCount]);
			}

            for (int i = 0; i < m_EggList.Count; ++i)
            {
                m_EggList[i].SendMessage("SetEggPrice", cost[m_nTotalCount],SendMessageOptions.DontRequireReceiver);
            }
		}

		m_PriceLabel.GetComponent<UILabel> ().text = strShow;
	}
}
