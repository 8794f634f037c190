/*
 * Shows the ranking for the player's current mission. Start builds 50 numbered rows under m_PosObj
 * and wires the share button. Each OnEnable resets the scroll position and limits, empties the
 * list, and posts a ranking request; its callback stores the player's rank and fills the rows. The
 * scroll limit grows with the entry count beyond eight visible rows, and the stored rank is reused
 * in the share text.
 */
using UnityEngine;
using System.Collections.Generic;

public class MissionTaxisWindow : MonoBehaviour
{
	public GameObject m_Title_Label;
	public GameObject m_AinInfo_Label;
	public GameObject m_Element_Prefab;
	public GameObject m_PosObj;
	float m_ftMinTop;
	float m_ftMaxTop;
	float m_ftDest_Y;
	float m_ftLeft = -440;
	float m_ftTop = 570;
	float m_ftVSpace = 130;
	int m_nElementNum = 50;
	int m_nElementNumPerPage = 8;
    
	List<LadiesMissionScore> m_Data = new List<LadiesMissionScore>();
	List<GameObject> m_ElementList = new List<GameObject>();
    /// <summary>
    /// Holds the player's own rank from the last response; it stays 0 until SetAinRank sets it.
    /// </summary>
    private int curTaxis;

    public UIButton shareBtn;

	// Use this for initialization
	void Start ()
	{
		m_Title_Label.GetComponent<UILabel>().text = "任务排名";
		float ftLeft = m_ftLeft*0.001041667f;
		float ftTop = m_ftTop * 0.001041667f;
		float ftVSpace = m_ftVSpace*0.001041667f;
		
		m_PosObj.transform.position = new Vector3(m_ftLeft*0.001041667f,m_ftTop*0.001041667f,0);
		
		m_ftMinTop = m_ftTop*0.001041667f;
		SendMessage("SetMinTop",m_ftMinTop,SendMessageOptions.DontRequireReceiver);
		
		m_ftDest_Y = m_ftTop*0.001041667f;
		SendMessage("SetDest_Y",m_ftDest_Y,SendMessageOptions.DontRequireReceiver);
		
		for (int i=0;i<m_nElementNum;i++)
		{
			GameObject obj = GameObject.Instantiate(m_Element_Prefab,new Vector3(ftLeft,ftTop,0),Quaternion.identity) as GameObject;
			obj.transform.parent = m_PosObj.transform;
			// Rows are numbered once here, starting from 1, and keep that number whatever data
			// they show.
			obj.SendMessage("SetIndex",i + 1,SendMessageOptions.DontRequireReceiver);
			
			ftTop -= ftVSpace;
			
			m_ElementList.Add(obj);
		}
		
		RefreshElement();
		shareBtn.SetUpEvent(shareEvent, string.Empty);
	}

	/// <summary>
	/// Builds the share text from the current mission's name and curTaxis; nothing is shared when
	/// the mission lookup fails.
	/// </summary>
	void shareEvent(object obj)
	{
		MissionHelper.MissionTle data = Singleton<MissionHelper>.InStance().FindMissionTle (Singleton<PlayerHelper>.InStance().mPoint);
		if (data != null)
		{
			ShareManager.GetInit ().Share ("#小米的梦幻之旅#",string.Format ("关于<<{0}>>任务的搭配，我的全球排名是{1}，小伙伴们也来和我一起挑战一下审美能力吧~~", data.mName, curTaxis),
			                               null,
			                               "http://www.game-studio.example");
		}
	}
	
	/// <summary>
	/// Unity calls OnEnable before Start on the first activation, so the row list may still be
	/// empty here; the response callback refreshes the rows again once data arrives.
	/// </summary>
	void OnEnable()
	{
		m_PosObj.transform.position = new Vector3(m_ftLeft*0.001041667f,m_ftTop*0.001041667f,0);
		
		m_ftMinTop = m_ftTop*0.001041667f;
		SendMessage("SetMinTop",m_ftMinTop,SendMessageOptions.DontRequireReceiver);
		
		m_ftDest_Y = m_ftTop*0.001041667f;
		SendMessage("SetDest_Y",m_ftDest_Y,SendMessageOptions.DontRequireReceiver);
		
		SendMessage("ResetForce",SendMessageOptions.DontRequireReceiver);
		
		// Clearing first hides the rows from the previous showing while the request is pending.
		m_Data.Clear();
		RefreshElement();
		
		m_AinInfo_Label.GetComponent<UILabel>().text = string.Empty;
		
		CSAskMissionRanking req = new CSAskMissionRanking();
		req.mission =Singleton<PlayerHelper>.InStance().mPoint;
		req.uid = Singleton<PlayerHelper>.InStance().mUID;
		Singleton<UnityHttpHelper>.InStance().Post(req,5000,(LitJson.JsonData resp)=>{
			int result = (int)resp["result"];
			// Only result 2 is read as a ranking; any other value goes to GameData.ShowNotice and
			// the rows stay empty.
			if (result == 2)
			{
				int nMission = (int)resp["mission"];
				int srank = (int)resp["srank"];
				List<LadiesMissionScore> tmpData = new List<LadiesMissionScore>();
				for (int i=0;i<resp["ranking"].Count;i++)
				{
					LadiesMissionScore data = new LadiesMissionScore();
					data.uid = (string)resp["ranking"][i]["uid"];
					data.name = (string)resp["ranking"][i]["name"];
					data.score = (int)resp["ranking"][i]["score"];
					tmpData.Add(data);
				}
				
				SetAinRank(srank);
				// The list is swapped in only after the whole response has been parsed.
				m_Data = tmpData;
				RefreshElement();	
			}
			else
			{
				GameData.ShowNotice(result);
			}
		});
	}

	void SetAinRank(int nRank)
	{
        curTaxis = nRank;
		if (nRank == 0)
		{
			m_AinInfo_Label.GetComponent<UILabel>().text = "您尚未获完成此任务哦！";
		}
		else
		{
			m_AinInfo_Label.GetComponent<UILabel>().text = string.Format("您的排名：第 {0} 位",nRank);
		}
	}
	
	void RefreshElement()
	{
		// With 20 entries this gives 0.594 + 0.135 * (20 - 8) ≈ 2.219. With 8 or fewer entries it
		// is clamped to m_ftMinTop.
		m_ftMaxTop = m_ftMinTop + (m_ftVSpace*0.001041667f*(m_Data.Count - m_nElementNumPerPage));
		if (m_ftMaxTop < m_ftMinTop)
		{
			m_ftMaxTop = m_ftMinTop;
		}
		SendMessage("SetMaxTop",m_ftMaxTop,SendMessageOptions.DontRequireReceiver);
		for(int i=0;i<m_ElementList.Count;i++)
		{
			if (i >= m_Data.Count)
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
}
