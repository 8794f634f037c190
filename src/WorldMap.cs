/*
 * Drives the world map panel. Update watches GameData.m_nCurPoint and rewrites the map and mission
 * labels when it changes. Reset broadcasts refresh messages to children and opens the month-prize
 * or login-prize window. At most once a minute it also asks the server for the message center,
 * and, when new messages arrive, for the prize center, then shows or hides the prize button and
 * the activity button's animation. Both requests keep their high-water marks in GameData
 * (m_nMessageMax, m_nPrizeMax), which are sent with each request and raised from each reply. The
 * remaining methods leave the map for other windows.
 */
using UnityEngine;
using LitJson;
using System.Collections.Generic;

public class WorldMap : MonoBehaviour {

    public GameObject m_Button_Active;
    public GameObject m_MapName_Label;
    public GameObject m_MissionName_Label;
    public GameObject m_MissionName_BG;

    public GameObject m_Button_PrizeCenter;

    /// <summary>
    /// Starts at -1 so the first Update refreshes the labels unless the current point is itself -1.
    /// </summary>
    private int            m_nLastPoint = -1;

    /// <summary>
    /// Keeps the month-prize window from being reopened by later Resets of this component.
    /// </summary>
    private bool m_bMonthPrizeOpen;

    /// <summary>
    /// At -3600 s, the first Reset's check (-3600 + 60 &lt; Time.time) passes at once, so the first
    /// open always polls the server.
    /// </summary>
    private float m_ftLastMsgCenterTime = -60 * 60;
    private bool m_bNewMsg = false;


    void Update()
    {
        ShowMissionName();



    }


    void ShowMissionName()
    {
        // Labels are rebuilt only when the point changes, not every frame.
        if (GameData.m_nCurPoint == m_nLastPoint)
            return;

        m_nLastPoint = GameData.m_nCurPoint;
        ResetMapInfo();
    }

    void Reset()
    {
        // DontRequireReceiver lets the broadcast go out even when no child handles it.
        BroadcastMessage("RefreshNewbie", SendMessageOptions.DontRequireReceiver);
        BroadcastMessage("Refresh_MapSwitchFlag", SendMessageOptions.DontRequireReceiver);

        // No status for map 1 opens neither prize window. A seven-day sign of -1 opens the month
        // prize once, and any other value opens the login prize on every Reset.
        MissionStatus ms = Singleton<PlayerMissionHelper>.InStance().FindMapMissionStatus(1);
        if (ms == null)
        {
        }
        else if (GameData.m_nSevenDaySign == -1)
        {
            if (!m_bMonthPrizeOpen)
            {
                m_bMonthPrizeOpen = true;
                Base.GetInit().m_MonthPrizeWindow.SetActive(true);
            }
           
        }
        else
        {
            Base.GetInit().m_LogInPrize.SetActive(true);
            m_bMonthPrizeOpen = true;
        }

         // Throttles polling to one request per 60 s of game time. Example: a poll at 100 s means
         // Resets before 160 s skip it.
         if (m_ftLastMsgCenterTime + 1 * 60 < Time.time)
         {
             m_ftLastMsgCenterTime = Time.time;

             OnAskMessageCenter(delegate(JsonData resp_Message)
             {
                 Debug.Log("消息中心是否有新消息" + m_bNewMsg);
                 // The prize center is asked only when the message reply brought new entries, and
                 // the button is set again from the updated list once that reply arrives.
                 if (m_bNewMsg)
                 {
                     OnAskPrizeCenter(delegate(JsonData resp_Prize)
                     {
                         if (GameData.m_PrizeCenter.Count > 0)
                         {
                             m_Button_PrizeCenter.SetActive(true);
                         }
                         else
                         {
                             m_Button_PrizeCenter.SetActive(false);
                         }
                     });
                 }
             });
         }

         
         // Sets the button from the cached list right away, since the requests above complete
         // later.
         if (GameData.m_PrizeCenter.Count > 0)
         {
             m_Button_PrizeCenter.SetActive(true);
         }
         else
         {
             m_Button_PrizeCenter.SetActive(false);
         }


        // The activity button animates while any enliven prize lacks its bit, id → 2^id, in
        // mPrizeFlag. Example: ids 0 and 2 with flag 5 (binary 101) leave it still. With flag 1,
        // bit 4 for id 2 is missing, so it animates. An empty prize list also leaves it still.
        bool bPrizeOK = true;

        for (int i = 0; i < Singleton<EnlivenHelper>.InStance().mEnlivenPrizes.Count; i++)
        {
            int id = Singleton<EnlivenHelper>.InStance().mEnlivenPrizes[i].id;

            int bitFlag = Singleton<EnlivenHelper>.InStance().mPrizeFlag & (int)(Mathf.Pow(2f, (float)id));

            if (bitFlag == 0)
            {
                bPrizeOK = false;
                break;
            }
        }
        
        if (bPrizeOK)
        {
            m_Button_Active.GetComponent<Animator>().enabled = false;
        }
        else
        {
            m_Button_Active.GetComponent<Animator>().enabled = true;
        }
    }

    //请求消息中心
    void OnAskMessageCenter(System.Action<JsonData> cb)
    {
        // Cleared before sending so that only a successful reply carrying entries sets it.
        m_bNewMsg = false;

        CSAskTidings req = new CSAskTidings();

        req.uid = Singleton<PlayerHelper>.InStance().mUID;
        // The highest message indx already held is sent with the request.
        req.status = GameData.m_nMessageMax;

        Singleton<UnityHttpHelper>.InStance().PostLit(req, 5000,
            delegate(JsonData resp)
            {
                int result = (int)resp["result"];
                Debug.Log("请求消息中心数据" + result);

                // Only this result code is parsed. Any other is passed to ShowNotice, and the
                // callback below still runs.
                if (result == (int)EPROTOCOL_RESULT_CODE.PRC_AVAILABLE)
                {
                    List<LadiesTidings> tidingsList = new List<LadiesTidings>();

                    for (int i = 0; i < resp["tidings"].Count; i++)
                    {
                        LadiesTidings tidings = new LadiesTidings();

                        tidings.indx = (int)resp["tidings"][i]["indx"];
                        tidings.type = (int)resp["tidings"][i]["type"];
                        tidings.param = (string)resp["tidings"][i]["param"];
                        tidings.time = (string)resp["tidings"][i]["time"];

                        tidingsList.Add(tidings);
                    }

                    if (tidingsList.Count > 0)
                    {
                        m_bNewMsg = true;
                    }

                    for (int i = 0; i < tidingsList.Count; i++)
                    {
                        // Entries are appended, so the cache accumulates across polls.
                        GameData.m_MessageCenter.Add(tidingsList[i]);
                    }

                    // Raises the mark to the largest indx in the whole cache. Example: cached 3
                    // and 7 plus new 9 gives 9.
                    for (int i = 0; i < GameData.m_MessageCenter.Count; i++)
                    {
                        if (GameData.m_nMessageMax < GameData.m_MessageCenter[i].indx)
                        {
                            GameData.m_nMessageMax = GameData.m_MessageCenter[i].indx;
                        }
                    }


                }
                else
                {
                    GameData.ShowNotice(result);
                }


                // Runs on success and failure alike, so the caller's chain continues either way.
                if (cb != null)
                {
                    cb(resp);
                }
            }
        );
    }

    //请求领奖中心
    void OnAskPrizeCenter(System.Action<JsonData> cb)
    {
        CSAskPrize req = new CSAskPrize();

        req.uid = Singleton<PlayerHelper>.InStance().mUID;
        // The highest prize flag already held is sent with the request.
        req.flag = GameData.m_nPrizeMax;

        Singleton<UnityHttpHelper>.InStance().PostLit(req, 5000,
            delegate(JsonData resp)
            {
                int result = (int)resp["result"];
                Debug.Log("请求领奖中心数据" + result);

                if (result == (int)EPROTOCOL_RESULT_CODE.PRC_AVAILABLE)
                {
                    List<LaidesPrize> prizeList = new List<LaidesPrize>();

                    for (int i = 0; i < resp["prizes"].Count; i++)
                    {
                        LaidesPrize prize = new LaidesPrize();

                        prize.flag = (int)resp["prizes"][i]["flag"];
                        prize.origin = (int)resp["prizes"][i]["origin"];
                        prize.desc = (string)resp["prizes"][i]["desc"];
                        prize.time = (string)resp["prizes"][i]["time"];

                        // Each prize carries its own list of item type/param pairs copied from the
                        // reply.
                        for (int j = 0; j < resp["prizes"][i]["item"].Count; j++)
                        {
                            ItemDesc item = new ItemDesc();

                            item.type = (int)resp["prizes"][i]["item"][j]["type"];
                            item.param = (int)resp["prizes"][i]["item"][j]["param"];

                            prize.item.Add(item);
                        }

                        prizeList.Add(prize);
                    }

                    for (int i = 0; i < prizeList.Count; i++)
                    {
                        // Appended to the cache, which the prize button visibility in Reset reads.
                        GameData.m_PrizeCenter.Add(prizeList[i]);
                    }

                    for (int i = 0; i < GameData.m_PrizeCenter.Count; i++)
                    {
                        // Example: cached flags 4 and 6 plus a new 8 raise m_nPrizeMax to 8.
                        if (GameData.m_nPrizeMax < GameData.m_PrizeCenter[i].flag)
                        {
                            GameData.m_nPrizeMax = GameData.m_PrizeCenter[i].flag;
                        }
                    }

                    
                }
                else
                {
                    GameData.ShowNotice(result);
                }


                if (cb != null)
                {
                    cb(resp);
                }
            }
        );
    }

	void ResetMapInfo()
    {
        // Without a map for the player's nMap, neither label is touched, including the mission
        // label.
        MissionMap missionMap = Singleton<MapHelper>.InStance().FindMissionMap(Singleton<PlayerHelper>.InStance().nMap);

        if (missionMap == null)
        {
            return;
        }
        // Example: name "X", nPassEva 12 and nPassA 30 give "X 12/30A".
        m_MapName_Label.GetComponent<UILabel>().text =
            string.Format("{0} {1}/{2}A", missionMap.strName, missionMap.nPassEva, missionMap.nPassA);

        MissionPoint mPoint = Singleton<MapHelper>.InStance().FindMapMissionPoint(GameData.m_nCurPoint);

        if (mPoint != null)
        {
            // A point with mission id 0 gets the map-switch caption instead of a mission name.
            if (mPoint.nMissionID == 0)
            {
                m_MissionName_Label.GetComponent<UILabel>().text = "切换地图";
            }
            else
            {
                // If the mission template is not found, the label keeps its previous text.
                MissionHelper.MissionTle tle = Singleton<MissionHelper>.InStance().FindMissionTle(mPoint.nMissionID);
                if (tle != null)
                {
                    m_MissionName_Label.GetComponent<UILabel>().text =
                        string.Format("{0}.{1}", tle.mMissionID, tle.mName);
                }
            }
        }
    }


    //一对一
    void Open_1v1_Entry()
    {
        // Hides the map, sends DeleteLevel to the UI root, opens and resets the 1v1 entry and its
        // prize tip, then advances the matching cover.
        GameObject ui = GameObject.FindWithTag("UI");
        ui.GetComponent<Base>().m_WorldMapWindow.SetActive(false);
        ui.SendMessage("DeleteLevel", SendMessageOptions.DontRequireReceiver);
        ui.GetComponent<Base>().m_1v1_Entry.SetActive(true);
        ui.GetComponent<Base>().m_1v1_Entry.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);

        ui.GetComponent<Base>().m_PrizeTip_1v1.SetActive(true);
        ui.GetComponent<Base>().m_PrizeTip_1v1.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);

        ui.GetComponent<Base>().m_Cover_To_1v1.SendMessage("Cover_Next", SendMessageOptions.DontRequireReceiver);
    }

    //多人
    void Open_GamingWindow()
    {
        GameObject ui = GameObject.FindWithTag("UI");
        ui.GetComponent<Base>().m_WorldMapWindow.SetActive(false);
        ui.SendMessage("DeleteLevel", SendMessageOptions.DontRequireReceiver);
        ui.GetComponent<Base>().m_GamingWindow.SetActive(true);
        // Unlike the other windows, this Reset receives EUI_Type.Gaming_Gold as its argument.
        ui.GetComponent<Base>().m_GamingWindow.SendMessage("Reset", EUI_Type.Gaming_Gold, SendMessageOptions.DontRequireReceiver);

        ui.GetComponent<Base>().m_Cover_Gaming.SendMessage("Cover_Next", SendMessageOptions.DontRequireReceiver);
    }

    //地图切换
    void Open_MapSwitchWindow()
    {
        // The map-switch window opens on top of the map, which stays active.
        GameObject ui = GameObject.FindWithTag("UI");
        ui.GetComponent<Base>().m_MapSwitchWindow.SetActive(true);
        ui.GetComponent<Base>().m_MapSwitchWindow.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);

        ui.GetComponent<Base>().m_Cover_ToMapSwitch.SendMessage("Cover_Next", SendMessageOptions.DontRequireReceiver);

        // Cleared before the broadcast so children read the new value when they refresh.
        GameData.m_bShow_MapSwitchFlag = false;
        BroadcastMessage("Refresh_MapSwitchFlag", SendMessageOptions.DontRequireReceiver);
    }

    void MatchEntryWindow_Open()
    {
        Base ui = Base.GetInit();

        // Same switch pattern as the other entries, without a cover step.
        ui.m_WorldMapWindow.SetActive(false);
        ui.SendMessage("DeleteLevel", SendMessageOptions.DontRequireReceiver);
        ui.m_MatchEntryWindow.SetActive(true);
        ui.m_MatchEntryWindow.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);

    }

    void ExchangeCodeOpen()
    {
        Base ui = Base.GetInit();

        // Opens over the map without hiding it.
        ui.m_ExchangeCodeWindow.SetActive(true);
    }
}
