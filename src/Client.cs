/*
 * Holds shared client session data. At Start it takes the first 20 characters of the device's
 * unique identifier as the uid and looks up the UI root. It keeps the cached message and prize
 * lists, hands them to the message and prize windows through SendMessage, reports the prize count,
 * and shows or hides the loading window. It can also turn any object into UTF-8 JSON bytes.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;
using LitJson;

public class Client : MonoBehaviour
{
	private int				m_nMaxMsgIndex = 0;
	private int				m_nMaxPrizeIndex = 0;
	
	/// <summary>
	/// Found by the "UI" tag in Start, and every method that reaches the Base component goes
	/// through it, so those methods must run after Start.
	/// </summary>
	private GameObject		m_UI = null;

    //-----公共数据
	public string			m_strVersion = "1.1.3.1886";

	public string			m_strServer = "http://localhost:8080/?";

	private string			m_strUid = string.Empty;
    /// <summary>
    /// These lists are passed whole to the message and prize windows; GetPrizeNum reports the size
    /// of the prize list.
    /// </summary>
    private List<LadiesTidings> m_Message_Data = new List<LadiesTidings>();
    private List<LaidesPrize> m_Prize_Data = new List<LaidesPrize>();

	/// <summary>
	/// Both values are in milliseconds (10 000 and 60 000), the same unit Loading_Open expects.
	/// </summary>
	private	int				m_nDelay_10 = 1000 * 10;
	private int				m_nDelay_60 = 1000 * 60;

    private void Start()
    {
        // Substring throws ArgumentOutOfRangeException when the identifier has fewer than 20
        // characters.
        m_strUid = SystemInfo.deviceUniqueIdentifier.Substring(0, 20);
        m_UI = GameObject.FindWithTag("UI");
    }

    //---------- 邮件  --------
    public int GetPrizeNum()
    {
        return m_Prize_Data.Count;
    }

    //----------提示等待--------
    private void Loading_Open(int nDelay)
    {
        m_UI.GetComponent<Base>().m_LoadingWindow.SetActive(true);
        // The division is done in integers before the float cast, so only whole seconds reach the
        // window: 10 000 gives 10f and 1 500 gives 1f.
        m_UI.GetComponent<Base>().m_LoadingWindow.SendMessage("Reset", (float)(nDelay / 1000),SendMessageOptions.DontRequireReceiver);
    }

    private void Loading_Close()
    {
        m_UI.GetComponent<Base>().m_LoadingWindow.SetActive(false);
    }

    //----------弹出邮件对话框--------
    private void RequestMessageData()
    {
        // The window receives the list through its SetData method if it has one;
        // DontRequireReceiver keeps a missing handler from raising an error.
        m_UI.GetComponent<Base>().m_MessageCenter.SendMessage("SetData", m_Message_Data, SendMessageOptions.DontRequireReceiver);
    }

    //----------弹出邮件对话框--------
    private void RequestPrizeData()
    {
        m_UI.GetComponent<Base>().m_PrizeCenter.SendMessage("SetData", m_Prize_Data, SendMessageOptions.DontRequireReceiver);
    }

    //----------登陆 创建--------
    private void Request_LogIn()
    {
    }

    private void CreateUserName(string strName)
    {
    }


    //-----------邀请码--------
    private void Request_InviteCode()
    {
    }

    private void InviteCode_GetPrize(string strCode)
    {
    }
    //----------活动推送--------
    private void GetGamePlacard() 
    {
    }
	
    //----------登陆牌子--------
    private void GetLogInPrizeList()
    {
    }

    //-----------获取登陆奖励--------
    private void LogIn_GetPrize()
    {
    }

    //----------月签到----------
    private void RequestMonthPrize()
    {
    }
    //----------月签到奖励----------
    private void MonthPrize_Attend()
    {
    }

    private void MonthPrize_ReAttend(int day)
    {
    }

    //------------解析函数---------
    private void ParsePrizeFromString(string strCtx)
    {
    }

    //-----------任务统分--------
    private void CommitMissionScore(CSAskUpdateMissionScore data)
    {
    }

	private void RequestMissionTaxis(int nMissionID)
	{
	}
    //-----------兑换--------
    private void RequestExchangeData()
    {
    }

    private void Exec_Exchange()
    {
    }

	//-----------对战--------
	private void RequestAinShopData()
	{
	}

    //---------------
    private void ChangeFloor(int nID)
    {
    }

    private void ChangeCarpet(int nID)
    {
    }

	private void CheckOneAttire(CSAskAddOnlineSale checkInfo)
	{
	}

	private void UnCheckOneAttire(int nIndex)
	{
	}

	private void ToStrangerShop()
	{
	}

	private void BuyOtherPlayerItem(CSAskBuyOnlineGoods buyInfo)
	{
	}

	//-----------对战-----------
	private void RequestAinAttireData()
	{
	}

	private void CommitAinAttireData(CSAskChallengeCommitAvt data)
	{
	}

    //-----------选美大赛--------
    private void JoinBeauty(CSAskJoinBeautyContest data)
    {
    }
    private void GetOneBeautyData()
    {
    }

    private void BeautyMark(CSAskBeautyLadyEva data)
    {
    }

    private void GetPrize_Mark()
    {
    }

	private void Attire_PK(string strDestUser)
	{
	}

	private void DayTaxis_Beauty()
	{
	}

	private void WeekTaxis_Beauty()
	{
	}

	//--------打歌---------
	private void Join_Flashing(CSAskJoinFlashing data)
	{
	}
	
	private void DayTaxis_Flashing()
	{
	}
	
	private void WeekTaxis_Flashing()
	{
	}
	
    //----------主题---------
    private void GetThemeData()
    {
    }
    private void CommitThemeScore(int nScore)
    {
    }

    private void Taxis_Theme()
    {
    }

	//----------获奖纪录---------
    private void MessageCenter(int nMax)
    {
    }
    //----------邮箱---------
    private void PrizeCenter(int nMax)
    {
    }
    //----------领取邮件奖励---------
    private void PrizeCenter_GetPrize(int nFlag)
    {
    }
 	
 	//----------大胸部对战---------
	private void RequestJoin_1v1()
	{
	}
	
	private void RefreshPrize_1v1()
	{
	}

	private void GetPlayer_1v1()
	{
	}
	
	private void CommitAinData_1v1(string strAvt)
	{
	}

	private void RequestResult_1v1()
	{
	}
	
	private void RequestRelive_1v1()
	{
	}
 
	private void GetPrize_1v1()
	{
	}
 
	private void GetTaxis_1v1()
	{
	}

    //----------好友商城---------
    private void RequestList_Mall()
    {
    }

    private void Buy_Mall(int nID)
    {
    }

    public static void NoticeTip(int result)
    {
    }

    /// <summary>
    /// Serialises obj with LitJson's JsonMapper and encodes the resulting text as UTF-8, giving the
    /// raw bytes to send.
    /// </summary>
    private static byte[] ConvertToJsonByte(object obj)
    {
        string jsonStr = JsonMapper.ToJson(obj);
        byte[] postBytes = Encoding.UTF8.GetBytes(jsonStr);
        return postBytes;
    }
}
