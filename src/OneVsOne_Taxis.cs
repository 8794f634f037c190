/*
 * Shows a 1v1 ranking list of up to 50 rows. Start builds every row once under m_PosObj and fixes
 * the starting position. Reset moves back to that start, empties the list and posts a ranking
 * request; the reply is parsed into name/score entries and passed through SetData to
 * RefreshElement. RefreshElement recomputes the upper position limit from the entry count, shows
 * one row per entry and hides the rest. Position values reach other components on this object only
 * through SendMessage.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using LitJson;

public class OneVsOne_Taxis : MonoBehaviour
{
	public    GameObject                           m_Title_Label;
	public    GameObject                           m_AinInfo_Label;
	public    GameObject                           m_Element_Prefab;
	public    GameObject                           m_PosObj;
	public    UIButton						   shareBtn;

	/// <summary>
	/// Lower and upper bounds for the list's Y in scaled units; the lower one is set in Start and
	/// Reset, the upper one on every refresh.
	/// </summary>
	private   float                                m_ftMinTop;
	private   float                                m_ftMaxTop;
	private   float                                m_ftDest_Y;
	/// <summary>
	/// Layout values are in unscaled units, and every use multiplies them by 0.001041667, so -440
	/// becomes about -0.458.
	/// </summary>
	private   float                                m_ftLeft           =-440f;				 
	private   float                                m_ftTop            =570f;				  
	private   float                                m_ftVSpace         =130f;				 
	
	private   int                                  m_nElementNum      =50;
	/// <summary>
	/// Number of rows treated as fitting without moving; only the upper limit depends on it.
	/// </summary>
	private   int                                  m_nElementNumPerPage=8;				
	private   int                                  m_Rank             =0;				 
	
	private   List<GameObject>                     m_ElementList=new List<GameObject>();
	private	  List<LadiesHeartArenaRankingScore>   m_Data        =new List<LadiesHeartArenaRankingScore>();

	private void Start ()
	{
		shareBtn.SetUpEvent(new ClickEvent(ShareEvent),string.Empty);
		m_Title_Label.GetComponent<UILabel>().text="1v1 排行";
		
		// Rows start at the scaled origin, and each following row sits ftVSpace lower, about
		// 0.135.
		float ftLeft=m_ftLeft*0.001041667f;
		float ftTop=m_ftTop*0.001041667f;
		float ftVSpace=m_ftVSpace*0.001041667f;
		
		m_PosObj.transform.position=new Vector3(m_ftLeft*0.001041667f,m_ftTop*0.001041667f,0);
		m_ftMinTop=m_ftTop*0.001041667f;
		// With DontRequireReceiver, these calls pass silently when no component on this object
		// handles them.
		SendMessage("SetMinTop",m_ftMinTop,SendMessageOptions.DontRequireReceiver);
		m_ftDest_Y=m_ftTop*0.001041667f;
		SendMessage("SetDest_Y",m_ftDest_Y,SendMessageOptions.DontRequireReceiver);

		// Rows are made once here and reused; entries beyond the 50th never get a row.
		for(int i=0;i<m_nElementNum;i++)
		{
			GameObject element=(GameObject)Instantiate(m_Element_Prefab,new Vector3(ftLeft,ftTop,0f),Quaternion.identity);
			element.transform.parent=m_PosObj.transform;
			// Rank numbers are 1-based, so the first row gets 1.
			element.SendMessage("SetIndex",i+1,SendMessageOptions.DontRequireReceiver);
			
			ftTop-=ftVSpace;
			
			m_ElementList.Add(element);
		}

		// m_Data is still empty here, so every row starts hidden.
		RefreshElement();
	}

	private void ShareEvent(object obj)
	{
		// The shared text embeds m_Rank, which stays 0 until SetAinRank stores a rank.
		ShareManager.GetInit().Share("#小米的梦幻之旅#",string.Format("在心跳1V1中的搭配，我的全球排名是{0}，小伙伴们也来和我一起挑战一下审美能力吧~~",m_Rank),null,"http://www.share-site.example");
	}

	/// <summary>
	/// The list is cleared before the request is sent, so old rows stay hidden until the reply
	/// arrives.
	/// </summary>
	private void Reset ()
	{
		m_PosObj.transform.position=new Vector3(m_ftLeft*0.001041667f,m_ftTop*0.001041667f,0);
		m_ftMinTop=m_ftTop*0.001041667f;
		SendMessage("SetMinTop",m_ftMinTop,SendMessageOptions.DontRequireReceiver);
		m_ftDest_Y=m_ftTop*0.001041667f;
		SendMessage("SetDest_Y",m_ftDest_Y,SendMessageOptions.DontRequireReceiver);

		SendMessage("ResetForce",SendMessageOptions.DontRequireReceiver);

		m_Data.Clear();
		RefreshElement();

		m_AinInfo_Label.GetComponent<UILabel>().text=string.Empty;
		CSAskHeartArenaRanking cs   = new CSAskHeartArenaRanking () ;
		cs.uid = Singleton<PlayerHelper>.InStance().mUID;
		// The reply is handled in a callback; only result 2 fills the list, and any other code
		// goes to GameData.ShowNotice with the list left empty.
		Singleton<UnityHttpHelper>.InStance().Post (cs,5000,(JsonData resp)=>{
			int result = (int)resp["result"];
			Debug.Log("排行榜 1v1 "+string.Format("{0}",result));
			if (result == 2) {
				List<LadiesHeartArenaRankingScore> newData = new List<LadiesHeartArenaRankingScore>();
				// Each ranking element must carry name and score, cast to string and int; the
				// order in the reply becomes the row order.
				for(int i = 0; i < resp["ranking"].Count; i++){
					LadiesHeartArenaRankingScore data = new LadiesHeartArenaRankingScore();
					data.name = (string)resp["ranking"][i]["name"];
					 data.score = (int)resp["ranking"][i]["score"];
					newData.Add(data);
				}
				SetData(newData);	
			}else{
				GameData.ShowNotice(result);
			}
		});
	}
	
	/// <summary>
	/// A rank of 0 gets the not-completed text instead of a position.
	/// </summary>
	private void SetAinRank(int nRank)
	{
		m_Rank = nRank;
		if(nRank==0)
		{
			m_AinInfo_Label.GetComponent<UILabel>().text="您尚未获完成此任务哦！";
		}
		else
		{
			m_AinInfo_Label.GetComponent<UILabel>().text=string.Format("您的排名：第 {0} 位",nRank);
		}
	}
	
	private void SetData(List<LadiesHeartArenaRankingScore> data)
	{
		m_Data=data;
		RefreshElement();
	}
	
	private void RefreshElement()
	{
		float ftHeight=m_ftVSpace*0.001041667f;
		// Example: 20 entries give max = min + 0.135*(20-8), about min+1.63. With 8 or fewer
		// entries the result falls below min and is clamped to it, so the list cannot move.
		m_ftMaxTop=m_ftMinTop+ftHeight*(m_Data.Count-m_nElementNumPerPage);
		if(m_ftMaxTop<m_ftMinTop)
		{
			m_ftMaxTop=m_ftMinTop;
		}
		SendMessage("SetMaxTop",m_ftMaxTop,SendMessageOptions.DontRequireReceiver);
		
		// Row i shows entry i; rows past the entry count are hidden rather than destroyed.
		for(int i=0;i<m_ElementList.Count;i++)
		{
			if(i>=m_Data.Count)
			{
				m_ElementList[i].SetActive(false);
			}
			else
			{
				m_ElementList[i].SetActive(true);
				m_ElementList[i].SendMessage("SetData",m_Data[i],SendMessageOptions.DontRequireReceiver);
			}
		}
	}
	
	private void Close ()
	{
		// Needs an object tagged UI with a Base component; this ranking panel is swapped for the
		// 1v1 entry panel.
		GameObject ui=GameObject.FindWithTag("UI");
		ui.GetComponent<Base>().m_1v1_Taxis.SetActive(false);
		ui.GetComponent<Base>().m_1v1_Entry.SetActive(true);
	}
}
