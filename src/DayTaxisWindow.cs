/*
 * Shows today's ranking for either the beauty contest or the display contest. Reset stores the
 * contest type and clears the list. It then resets and shows the menu background, blanks the name
 * label, posts the matching ranking request, and calls SetData with the emptied list. When a
 * request succeeds, its callback builds a TaxisData list from the response and sends it as a
 * SetData message to the m_DayTaxis object. SetData hands the list to the menu background and
 * shows the first entry's avatar and name. Close reopens the window for the stored contest type
 * and hides this one.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

public class DayTaxisWindow : MonoBehaviour
{
    public GameObject m_Title_Label;

    /// <summary>
    /// Reset sets this and Close reads it to choose which contest window to reopen.
    /// </summary>
    EUI_Type m_eType;
    List<WeekTaxisWindow.TaxisData> m_Data = new List<WeekTaxisWindow.TaxisData>();

    public GameObject m_UserName_Label;
    public GameObject m_Menu_BG;

    private void Start()
    {
        m_Title_Label.GetComponent<UILabel>().text = "今日排行";
    }

    private void DayTaxis_Beauty()
    {
        CSAskBeautyTodayRanking req = new CSAskBeautyTodayRanking();
        Singleton<UnityHttpHelper>.InStance().Post(req, 5000, delegate(JsonData respctx)
        {
            int result = (int)(respctx["result"]);
            DebugLogManager.Log("装扮评选赛今日排行榜操作结果:" + result);
            // Only result 2 builds the list; any other result is shown as a notice and no new list
            // is sent.
            if (result == 2)
            {
                List<WeekTaxisWindow.TaxisData> data = new List<WeekTaxisWindow.TaxisData>();

                for (int i = 0; i < respctx["ranking"].Count; ++i)
                {
                    WeekTaxisWindow.TaxisData UserInfo;
                    UserInfo = new WeekTaxisWindow.TaxisData();
                    UserInfo.strUid = (string)respctx["ranking"][i]["uid"];
                    UserInfo.strName = (string)respctx["ranking"][i]["name"];
                    // The avatar comes as a string and is converted to avatar data, which SetData
                    // later passes to the girl object's Reset.
                    UserInfo.avtData = GameData.String_To_AvtData((string)respctx["ranking"][i]["avt"]);
                    UserInfo.nScore = (int)respctx["ranking"][i]["score"];

                    data.Add(UserInfo);
                }
                Base.GetInit().m_DayTaxis.SendMessage("SetData", data, SendMessageOptions.DontRequireReceiver);
            }
            else
            {
                GameData.ShowNotice(result);
            }
        });
    }

    private void DayTaxis_Flashing()
    {
        CSAskFlashingRanking req = new CSAskFlashingRanking();
        // Unlike the beauty request, this one sends the player's own UID.
        req.uid = Singleton<PlayerHelper>.InStance().mUID;
        Singleton<UnityHttpHelper>.InStance().Post(req, 5000, delegate(JsonData respctx)
        {
            int result = (int)(respctx["result"]);
            // The player's own rank is read from the ranking field and only logged; the list
            // entries come from flashingranking instead.
            int nMyRanking = (int)(respctx["ranking"]);
            DebugLogManager.Log("请求炫耀大赛排行榜操作结果:" + result + " 个人排名:" + nMyRanking);
            if (result == 2)
            {
                List<WeekTaxisWindow.TaxisData> data = new List<WeekTaxisWindow.TaxisData>();

                for (int i = 0; i < respctx["flashingranking"].Count; ++i)
                {
                    WeekTaxisWindow.TaxisData UserInfo;
                    UserInfo = new WeekTaxisWindow.TaxisData();
                    UserInfo.strUid = (string)respctx["flashingranking"][i]["uid"];
                    UserInfo.strName = (string)respctx["flashingranking"][i]["name"];
                    UserInfo.avtData = GameData.String_To_AvtData((string)respctx["flashingranking"][i]["avt"]);
                    UserInfo.nScore = (int)respctx["flashingranking"][i]["score"];

                    data.Add(UserInfo);
                }
                Base.GetInit().m_DayTaxis.SendMessage("SetData", data, SendMessageOptions.DontRequireReceiver);
            }
            else
            {
                GameData.ShowNotice(result);
            }
        });
    }

    void Reset(EUI_Type eType)
    {
        m_eType = eType;

        // SetData keeps the list it is given rather than copying it, so this empties the list last
        // passed to SetData.
        m_Data.Clear();

        m_Menu_BG.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);
        m_Menu_BG.SendMessage("Show", SendMessageOptions.DontRequireReceiver);

        m_UserName_Label.GetComponent<UILabel>().text = string.Empty;

        if (m_eType == EUI_Type.Beauty)
        {
            DayTaxis_Beauty();
        }
        else if (m_eType == EUI_Type.Display)
        {
            DayTaxis_Flashing();
        }

        // The emptied list goes to the menu background right away, so the old ranking is no longer
        // passed on while the request is pending.
        SetData(m_Data);
    }

    void SetData(List<WeekTaxisWindow.TaxisData> data)
    {
        m_Data = data;
        m_Menu_BG.SendMessage("SetData", m_Data, SendMessageOptions.DontRequireReceiver);

        // Only the first entry drives the shown avatar and name; an empty list leaves the girl and
        // the blanked name label as they are.
        if (m_Data.Count > 0)
        {
            GameObject uiObj = GameObject.FindWithTag("UI");

            uiObj.GetComponent<Base>().m_Girl.SendMessage("HideAll", SendMessageOptions.DontRequireReceiver);

            // 1名显示
            uiObj.GetComponent<Base>().m_Girl.SendMessage("Reset", m_Data[0].avtData, SendMessageOptions.DontRequireReceiver);
            uiObj.GetComponent<Base>().m_Girl.SendMessage("ShowGirl", SendMessageOptions.DontRequireReceiver);

            m_UserName_Label.GetComponent<UILabel>().text = m_Data[0].strName;
        }
    }

    void SetUserName(string strName)
    {
        m_UserName_Label.GetComponent<UILabel>().text = strName;
    }

    void Close()
    {
        GameObject uiObj = GameObject.FindWithTag("UI");

        // Any other type only hides this window without reopening a contest window.
        switch (m_eType)
        {
            case EUI_Type.Beauty:
                uiObj.GetComponent<Base>().m_Attire_Beauty.SetActive(true);
                uiObj.GetComponent<Base>().m_Attire_Beauty.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);
                break;
            case EUI_Type.Display:
                uiObj.GetComponent<Base>().m_Attire_Display.SetActive(true);
                uiObj.GetComponent<Base>().m_Attire_Display.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);
                break;
            default:
                break;
        }

        gameObject.SetActive(false);
    }
}
