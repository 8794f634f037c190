/*
 * Shows the daily sales mission: up to three target items with progress, a gem reward, and a claim
 * button. Start asks PlayerMissionHelper for the mission. On result 2, Reset reads the helper's
 * daily fields into the labels; any other result only shows a notice.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

public class SaleTargetWindow : MonoBehaviour {

	public GameObject m_Title_Label;
	public GameObject m_Prize_Label;
	
	public GameObject m_PrizeButton;
	public GameObject m_Text_Label;
	
	public List<GameObject> m_IconList = new List<GameObject>();
	public List<GameObject> m_NameList = new List<GameObject>();
	public List<GameObject> m_NumList = new List<GameObject>();
	
	// Use this for initialization
	void Start () 
	{
		m_Title_Label.GetComponent<UILabel>().text = string.Format("每日销售任务");
		
		
		Singleton<PlayerMissionHelper>.InStance().OnAskDailySaleMissionContent((JsonData resp)=>{
			
			int result = (int)resp["result"];
			
			if(result == 2)
			{
				Reset();
			}
			else
			{
				GameData.ShowNotice(result);
			}
			
		});
	}
	
	private void Reset()
	{
		
		bool bHide = true;
		// bHide stays true only when each of the first three statuses has reached its need. For
		// example, statuses 3,5,2 against needs 3,5,2 keep it true, while a 1 in place of the 2
		// clears it. The arrays must hold at least three entries.
		for(int ii=0; ii < 3; ++ii)
		{
			
			if(Singleton<PlayerMissionHelper>.InStance().mDailyStatus[ii] < Singleton<PlayerMissionHelper>.InStance().mDailyItemNeed[ii])
			{
				bHide = false;
			}
		}

		// An already claimed prize outranks completion, and only unclaimed and complete enables
		// the collider. Each branch cycles the button off and on, which fires OnDisable and
		// OnEnable on its components after the collider change.
		if(Singleton<PlayerMissionHelper>.InStance().mDailyIsGetPrize > 0)
		{
			m_Text_Label.GetComponent<UILabel>().text = "已领取";
			m_PrizeButton.GetComponent<BoxCollider>().enabled = false;
			
			m_PrizeButton.SetActive (false);
			m_PrizeButton.SetActive (true);
		}
		else if(bHide == false)
		{
			m_Text_Label.GetComponent<UILabel>().text = "未完成";
			m_PrizeButton.GetComponent<BoxCollider>().enabled = false;
			
			m_PrizeButton.SetActive (false);
			m_PrizeButton.SetActive (true);
		}
		else
		{
			m_Text_Label.GetComponent<UILabel>().text = "领取";
			m_PrizeButton.GetComponent<BoxCollider>().enabled = true;
			
			m_PrizeButton.SetActive (false);
			m_PrizeButton.SetActive (true);
		}

		
		int nMissionID = Singleton<PlayerMissionHelper>.InStance().mDailyMissionID;
		int[] itemIDList	=	Singleton<PlayerMissionHelper>.InStance().mDailyItemID;
		int[] itemStatus	=	Singleton<PlayerMissionHelper>.InStance().mDailyStatus;
		int[] itemNeedList	=	Singleton<PlayerMissionHelper>.InStance().mDailyItemNeed;


		m_Prize_Label.GetComponent<UILabel>().text = 
			string.Format("完成以上销售任务将获得奖励： {0} 宝石",
			Singleton<PlayerMissionHelper>.InStance().mDailyPrizeGem);

		GameObject grp = GameObject.FindWithTag("GameData");
		// The loop follows itemIDList, so the three UI lists need at least as many entries as
		// there are item IDs.
		for(int ii=0;ii < itemIDList.Length; ++ii)
		{
			AttireTle attreData = Singleton<AttireTleHelper>.InStance().FindAttireTle(itemIDList[ii]);
			if(attreData != null)
			{
				UIAtlas atlas = null;
				string spritename = string.Empty;
				grp.GetComponent<GameData>().GetClothingAtlas(attreData.nItemID,out atlas,out spritename);

				m_IconList[ii].GetComponent<UISprite>().atlas = atlas;
				m_IconList[ii].GetComponent<UISprite>().spriteName = spritename;
				m_NameList[ii].GetComponent<UILabel>().text = attreData.strName;
				
				// Progress is clamped for display: 7 sold against a need of 5 shows 5/5.
				int curValue = itemStatus[ii];
				if(curValue > itemNeedList[ii]){
					curValue = itemNeedList[ii];
				}
				m_NumList[ii].GetComponent<UILabel>().text = string.Format("{0}/{1}",
				                                                           curValue,
				                                                           itemNeedList[ii]);
				
			}
			else
			{
				// An unknown item blanks the sprite name and both labels but leaves the previous
				// atlas on the sprite.
				m_IconList[ii].GetComponent<UISprite>().spriteName = string.Empty;
				m_NameList[ii].GetComponent<UILabel>().text = string.Empty;
				m_NumList[ii].GetComponent<UILabel>().text = string.Empty;
				
			}
		}
		
	}

}
