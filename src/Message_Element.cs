/*
 * Fills one message row from a record. The comma-separated param string is split and read by
 * position, depending on the record type, to build a title and a body text, and the time label is
 * set in every case. Item names come from AttireTleHelper lookups; when a lookup fails, the
 * related text is left out.
 */
using UnityEngine;

public class Message_Element : MonoBehaviour
{
	public GameObject m_Name_Label;
	public GameObject m_Info_Label;
	public GameObject m_Time_Label;
	LadiesTidings m_Data = new LadiesTidings();
	
	void SetData(LadiesTidings data)
	{
		m_Data = data;
		// Empty fields are dropped, so the positions read below count only non-empty fields.
		string[] param = data.param.Split(new char[]{','},System.StringSplitOptions.RemoveEmptyEntries);
		string strName = string.Empty;
		string strInfo = string.Empty;
		
		switch ((ETidingsType)m_Data.type)
		{
		case ETidingsType.ETIDINGS_TYPE_CHALLEAGE:
			strName = "有人来PK";
			strInfo += string.Format("{0} 向你挑战,",param[1]);
			// Status 0 and 1 each append one of two endings; any other value leaves the sentence
			// with only its prefix.
			int nStatus = System.Convert.ToInt32(param[2]);
			if (nStatus == 0)
				strInfo += "被你击败了";
			else if (nStatus == 1)
				strInfo += "战胜了你";
			break;
		case ETidingsType.ETIDINGS_TYPE_SHOPSALE:
			strName = "物品售出";
			int attireID = System.Convert.ToInt32(param[2]);
			AttireTle attireTle = Singleton<AttireTleHelper>.InStance().FindAttireTle(attireID);
			
			if(attireTle != null)
			{
				strInfo = string.Format("{0} 用 {1} 宝石购买了 {2}",param[1],param[3],attireTle.strName);
			}
			break;
		case ETidingsType.ETIDINGS_TYPE_BEAUTY:
			strName = "获得评选赛名次";
			{
				// Ranks arrive zero-based, so a param[0] of 0 is shown as 1.
				int rank = System.Convert.ToInt32(param[0]) + 1;
				strInfo = string.Format("恭喜你获得评选赛第 {0} 名,",rank);
			}
			break;
		case ETidingsType.ETIDINGS_TYPE_COMPETITION:
			strName = "获得装扮大赛名次";
			int rankNum = System.Convert.ToInt32(param[0]) + 1;
			strInfo = string.Format("恭喜你获得装扮大赛第 {0} 名,",rankNum);
			int num = System.Convert.ToInt32(param[1]);
			int itemID = System.Convert.ToInt32(param[2]);
			AttireTle itemTle = Singleton<AttireTleHelper>.InStance().FindAttireTle(itemID);
			if (itemTle != null)
			{
				strInfo += string.Format("获得奖励:{0}",itemTle.strName);
			}
			break;
		case ETidingsType.ETIDINGS_TYPE_FLASHING:
			strName = "获得炫宝赛名次";
			int rankNumber = System.Convert.ToInt32(param[0]) + 1;
			strInfo = string.Format("恭喜你获得炫宝赛第 {0} 名,",rankNumber);
			int nCoin = System.Convert.ToInt32(param[1]);
			int nGem = System.Convert.ToInt32(param[2]);
			strInfo += string.Format("获得奖励:{0}宝石",nGem);
			break;
		case ETidingsType.ETIDINGS_TYPE_SYSTEM:
			strName = "系统消息";
			strInfo = param[0];
			break;
		// Unknown types leave the title and body empty, while the time label below is still set.
		default:
			break;
		}
		
		m_Name_Label.GetComponent<UILabel>().text = strName;
		m_Info_Label.GetComponent<UILabel>().text = strInfo;
		
		m_Time_Label.GetComponent<UILabel>().text = string.Format("时间:{0}",m_Data.time);
	}
	
	void SelectOne()
	{
	}
}
