/*
 * Match-found screen for 1v1. Reset stores the opponent data, restarts the timer and fills both
 * labels with a name and a streak number. Update then waits three seconds and hands off to the
 * play screen exactly once. The hand-off dresses the theme background with the player's face parts
 * and empty clothing, and passes the stored match data to m_1v1_Play.
 */
using UnityEngine;

public class OneVsOne_MatchOK : MonoBehaviour {
	public GameObject m_Label_Title; 
	
	public GameObject m_Label_Ain;
	public GameObject m_Label_Other;
	
	/// <summary>
	/// Time.time at the last Reset; Update measures the three-second wait from it.
	/// </summary>
	private float m_ftTime; 
	private SCRetSearchHeartMatch m_Data = new SCRetSearchHeartMatch();
	/// <summary>
	/// Highest stage already run: -1 is none, 0 is waiting, 1 is handed off.
	/// </summary>
	private int m_nProgress = -1;
	
	void Start () {
	
	}
	
	void Update () {
		
		float ftDuration = Time.time - m_ftTime;
		if(ftDuration < 3.0f)
		{
			CustomEvent(0);
		}else{
			CustomEvent(1);
		}

	}
	
	void CustomEvent(int nProgress){
		
		GameObject objUI = GameObject.FindWithTag("UI");
	
		// Stages only move forward, so each runs once per Reset. Update calls CustomEvent(0) every
		// frame for the first 3 s, but only the first of those calls gets past here.
		if(m_nProgress >= nProgress) return;
		m_nProgress = nProgress;

		switch (m_nProgress){
			case 0:{

				}break;
			case 1:{
			
				objUI.GetComponent<Base>().m_1v1_Prize.SetActive(false);
				objUI.GetComponent<Base>().m_1v1_Exit.SetActive(false);
			
				// This screen switches itself off, which also stops its Update.
				objUI.GetComponent<Base>().m_1v1_Match_OK.SetActive(false);
				
				AvtData avtData = new AvtData();
				avtData.nHair_ID = 0;  //发型
				avtData.nCoat_ID = 0;		//外套
				avtData.nUpDress_ID = 0;	//上衣
				avtData.nDownDress_ID = 0;	//下装
				avtData.nOnePieceDress_ID = 0;	//连体衣
				avtData.nStocking_ID = 0;	//袜子
				avtData.nShoes_ID = 0; 	//鞋子
							
				avtData.nDeck_Head_ID = 0;	//头饰
				avtData.nDeck_Ear_ID = 0;	//耳饰
				avtData.nDeck_Neck_ID = 0;	//颈饰
				avtData.nDeck_Hand_ID = 0;	//手饰
				avtData.nDeck_Middle_ID = 0;	//腰饰
				avtData.nDeck_Leg_ID = 0;	//腿饰
				avtData.nDeck_Other_ID = 0;	//身饰
				avtData.nDeck_Bag_ID = 0;	//背包
				
				avtData.nEye_ID = Singleton<PlayerHelper>.InStance().mEyes; 		//眼睛
				avtData.nMouth_ID = Singleton<PlayerHelper>.InStance().mMouth;	//嘴巴
				avtData.nTattoo_ID = Singleton<PlayerHelper>.InStance().mAdorn;	//纹身
				
				
				objUI.GetComponent<Base>().m_Theme_BG.SetActive(true);
				objUI.GetComponent<Base>().m_Theme_BG.SendMessage("Reset",avtData,SendMessageOptions.DontRequireReceiver);
				objUI.GetComponent<Base>().m_Theme_BG.SendMessage("Change_BG",2,SendMessageOptions.DontRequireReceiver);
				objUI.GetComponent<Base>().m_Theme_BG.SendMessage("ShowGirl",SendMessageOptions.DontRequireReceiver);
				objUI.GetComponent<Base>().m_1v1_Play.SetActive(true);
				objUI.GetComponent<Base>().m_1v1_Play.SendMessage("Reset",m_Data,SendMessageOptions.DontRequireReceiver);
				objUI.GetComponent<Base>().m_1v1_ReadyToGo.SetActive(true);
				objUI.GetComponent<Base>().m_1v1_ReadyToGo.SendMessage("Reset",SendMessageOptions.DontRequireReceiver);
			
				
				}break;
			default:{
				
				}break;
		}
	}
	
	void Reset(SCRetSearchHeartMatch data){

		m_Data = data;
		m_ftTime = Time.time;
		m_nProgress = -1;
		
		m_Label_Ain.GetComponent<UILabel>().text = 
			string.Format("{0}  {1}连胜", Singleton<PlayerHelper>.InStance().mName,
				Singleton<HeartArenaHelper>.InStance().mWins);
		// The opponent's label shows m_Data.score where the player's label shows the win count.
		m_Label_Other.GetComponent<UILabel>().text = 
			string.Format("{0}  {1}连胜", m_Data.name,
				m_Data.score);
	}

}
