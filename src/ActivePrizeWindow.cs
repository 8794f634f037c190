/*
 * Shows one activity-reward entry. Reset finds a prize by id in EnlivenHelper's list and fills the
 * item slots. It then sets the claim button from the current activity value and the claimed-bit
 * flags. GetPrize asks the server for that prize and shows the returned items or a notice. Reset
 * must run before GetPrize, because GetPrize sends the id stored in m_Data.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using LitJson;

public class ActivePrizeWindow : MonoBehaviour {

	public GameObject m_Label_Title = null;
	public GameObject m_Label_Tip_0 = null;
	public GameObject m_Label_GetPrize = null;

	public GameObject m_Button_GetPrize = null;

	/// <summary>
	/// Each visible slot receives one prize through SetData, and slots beyond the prize count are
	/// hidden.
	/// </summary>
	public List<GameObject> m_ElementList = new List<GameObject>();

	UIButton GetPrizeBtn;

	private EnlivePrize m_Data = new EnlivePrize ();
	// Use this for initialization
	void Start () {
		m_Label_Title.GetComponent<UILabel> ().text = "活跃度奖励";
	}

	/// <summary>
	/// If no prize has id nID, m_Data keeps whatever it held before, which is the empty default on
	/// the first call.
	/// </summary>
	void Reset( int nID )
	{
		for (int nIndex = 0; nIndex < EnlivenHelper.InStance ().mEnlivenPrizes.Count; ++nIndex) {
			if(nID == EnlivenHelper.InStance().mEnlivenPrizes[nIndex].id)
			{
				m_Data = EnlivenHelper.InStance().mEnlivenPrizes[nIndex];
				break;
			}
		}


		m_Label_Tip_0.GetComponent<UILabel> ().text = string.Format("达到{0}点活跃度可领取", m_Data.point);

		for (int nIndex = 0; nIndex < m_ElementList.Count; ++nIndex) {
			if(nIndex >= m_Data.prizes.Count)
			{
				m_ElementList[ nIndex ].SetActive( false );
			}
			else
			{
				m_ElementList[ nIndex ].SetActive( true );
				m_ElementList[ nIndex ].SendMessage( "SetData", m_Data.prizes[ nIndex ], SendMessageOptions.DontRequireReceiver );
			}
		}

		if (GetPrizeBtn == null)
						GetPrizeBtn = m_Button_GetPrize.GetComponent<UIButton>();
		//设置按钮可见性
		GetPrizeBtn.isEnabled = false;
		GetPrizeBtn.collider.enabled = false;

		if (EnlivenHelper.InStance ().mEnlivenValue >= m_Data.point) {
		
			// Bit number id of mPrizeFlag marks a claimed prize. For id 3 the mask is 8, so a flag
			// of 12 gives 8, which is nonzero, and the label shows already claimed.
			int nBit = EnlivenHelper.InStance().mPrizeFlag & (int)Mathf.Pow(2, m_Data.id);

			if (nBit==0) {

								GetPrizeBtn.isEnabled=true;
								GetPrizeBtn.collider.enabled=true;				
								m_Label_GetPrize.GetComponent<UILabel> ().text = "领取奖励";
						} else {
								m_Label_GetPrize.GetComponent<UILabel> ().text = "已领取";
						}
				} else {
						m_Label_GetPrize.GetComponent<UILabel> ().text = "未完成";
				}

	}

	void GetPrize()
	{
		// The close message goes out before the request, so the window closes whatever the answer
		// is.
		SendMessage("ScaleEnd", SendMessageOptions.DontRequireReceiver);//返回之前关掉自己

		EnlivenHelper.InStance ().OnAskEnlivenPrize (m_Data.id, (JsonData resp) => {

			int result = (int)resp["result"];

			// Only result 2 lists the granted items, and every other result code is passed to
			// ShowNotice.
			if (result == 2) {
					
					for (int nIndex = 0; nIndex < resp["prizes"].Count; ++nIndex) {

	                                GameData.ShowItemGet(new ItemDesc()
                                                     {
                                                             type = (int)(resp["prizes"][nIndex]["type"]), param = (int)(resp["prizes"][nIndex]["param"])
                                                     });

                        }

			}  else {

					GameData.ShowNotice(result);

			}

		});


	}
}
