/*
 * Drives the 1v1 prize screen and the search for an opponent. Reset fills the win-count sprite and
 * the prize slots from the HeartArenaHelper singleton. GetPlayer shows the loading window and
 * starts GetPlayer_Repeat on a two-second repeat, and each tick sends one search request. A
 * successful reply becomes an SCRetSearchHeartMatch, goes to the match-found panel through
 * SetMatchData, and stops the polling; the time and attempt limits instead close the loading
 * window and open the confirm window. The remaining handlers open sibling panels reached through
 * the Base component on the object tagged UI.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using Mono.Data.Sqlite;

public class OneVsOne_Prize : MonoBehaviour
{
    public GameObject m_Label_Title = null;

    public GameObject m_Win_Obj = null;

    public List<GameObject> m_ElementList = new List<GameObject>();

    int m_nTime = 0;
    /// <summary>
    /// Search start time. -3600 means no search is running, and since -3600 + 20 is below any
    /// Time.time, a tick that arrives with this value takes the timeout branch at once.
    /// </summary>
    float m_ftGetPlayer_StartTime = -3600.0f;

    // Use this for initialization
    void Start()
    {
        m_Label_Title.GetComponent<UILabel>().text = @"心跳1v1";
    
    }

    // Update is called once per frame
    void Update()
    {

    }

    void Reset()
    {
        // The sprite name is built from the current win count, e.g. 4 wins gives "num-4".
        m_Win_Obj.GetComponent<UISprite>().spriteName = String.Format("num-{0}", HeartArenaHelper.InStance().mWins);

        // Slot i gets gem count i here and cloth ID i in the next loop, so both helper lists
        // follow the same slot order; a slot without the handler is skipped.
        for (int i = 0; i < HeartArenaHelper.InStance().mPrizeGem.Count; i++)
        {
            m_ElementList[i].SendMessage("SetGem", HeartArenaHelper.InStance().mPrizeGem[i], SendMessageOptions.DontRequireReceiver);
        }

        for (int i = 0; i < HeartArenaHelper.InStance().mPrizeCloth.Count; i++)
        {
            m_ElementList[i].SendMessage("SetAttire", HeartArenaHelper.InStance().mPrizeCloth[i], SendMessageOptions.DontRequireReceiver);
        }

    }

    void SetMatchData(SCRetSearchHeartMatch data)
    {   
        // Shows the match-found panel and passes the match data to its Reset.
        GameObject oUI = GameObject.FindWithTag("UI");
        oUI.GetComponent<Base>().m_1v1_Match_OK.SetActive(true);
        oUI.GetComponent<Base>().m_1v1_Match_OK.SendMessage("Reset", data, SendMessageOptions.DontRequireReceiver);
    }

    void Exit_Confirm()
    {   
        GameObject oUI = GameObject.FindWithTag("UI");
        oUI.GetComponent<Base>().m_1v1_Exit.SetActive(true);
        oUI.GetComponent<Base>().m_1v1_Exit.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);
    }

    void Open_RefreshCost()
    {
        GameObject oUI = GameObject.FindWithTag("UI");

        oUI.GetComponent<Base>().m_1v1_RefreshCost.SetActive(true);
        oUI.GetComponent<Base>().m_1v1_RefreshCost.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);
    }

    void GetPlayer()
    {
        ClothingResManager.GetInit().ClearAllAssetBundle(true);

        // The start time and attempt count are reset before the repeat begins, because
        // GetPlayer_Repeat reads both on its first call.
        m_ftGetPlayer_StartTime = Time.time;
        m_nTime = 0;
        // The first tick runs at once, then one runs every 2 seconds until one of the CancelInvoke
        // calls below.
        InvokeRepeating("GetPlayer_Repeat", 0.0f, 2.0f);

        Base.GetInit().m_LoadingWindow.SetActive(true);
        // The loading window is reset with 60 seconds, longer than the 20-second limit enforced by
        // GetPlayer_Repeat.
        Base.GetInit().m_LoadingWindow.SendMessage("Reset", 60.0f, SendMessageOptions.DontRequireReceiver);
    }

    void GetPlayer_Repeat()
    {
        // Elapsed-time limit: once more than 20 seconds have passed since GetPlayer, the search
        // stops and the timeout message is shown.
        if (m_ftGetPlayer_StartTime + 20.0f < Time.time)
        {
            CancelInvoke("GetPlayer_Repeat");
            m_ftGetPlayer_StartTime = -3600.0f;

            Base.GetInit().m_LoadingWindow.SetActive(false);
            //time out 
            Base.GetInit().m_ConfirmWindow.SetActive(true);
            Base.GetInit().m_ConfirmWindow.SendMessage("Reset", @"很抱歉，没有搜寻到有资格做你对手的小伙伴，请继续寻找。", SendMessageOptions.DontRequireReceiver);
            return;
        }

        m_nTime++;
        // Attempt limit: the count rises before the check, so requests carry counts 1 to 10 (ticks
        // at 0, 2, ... 18 s), and the eleventh tick ends the search.
        if (m_nTime > 10)
        {
            CancelInvoke("GetPlayer_Repeat");
            m_ftGetPlayer_StartTime = -3600.0f;

            Base.GetInit().m_LoadingWindow.SetActive(false);
            //time out 
            Base.GetInit().m_ConfirmWindow.SetActive(true);
            Base.GetInit().m_ConfirmWindow.SendMessage("Reset", @"很抱歉，没有搜寻到有资格做你对手的小伙伴，请继续寻找。", SendMessageOptions.DontRequireReceiver);
            return;
        }

        HeartArenaHelper.InStance().OnAskSearchHeartMatch(m_nTime, delegate(JsonData resp)
        {
            int result = (int)resp["result"];
            if (result == (int)ERequestResult.Success)
            {   
                string match = (string)resp["match"];
                string uid = (string)resp["uid"];
                string name = (string)resp["name"];
                int score = (int)resp["score"];
                int honor = (int)resp["honor"];
                string theme = (string)resp["theme"];

                string DebugInfo = String.Format("1v1 接受到比赛数据 {0}  {1}  {2}  {3}  {4}  {5}", result, match,
                    uid, name, score, theme);
                Debug.Log(DebugInfo);

                List<int> cloths = new List<int>();
                for (int i = 0; i < resp["cloths"].Count; i++)
                {
                    int cloth = (int)resp["cloths"][i];
                    cloths.Add(cloth);
                }

                SCRetSearchHeartMatch data = new SCRetSearchHeartMatch();
                data.match = match;
                data.uid = uid;
                data.name = name;
                data.score = score;
                data.theme = theme;
                // The received cloth IDs go through GameData.AttireID_Taxis before they are stored
                // in the match data.
                data.cloths = GameData.AttireID_Taxis(cloths);

                SetMatchData(data);

                // Only a successful reply stops the polling and closes the loading window.
                CancelInvoke("GetPlayer_Repeat");
                m_ftGetPlayer_StartTime = -3600.0f;
                Base.GetInit().m_LoadingWindow.SetActive(false);

            }
            else
            {
                // A failed reply shows a notice but leaves the repeat running, so the next tick
                // sends another request.
                GameData.ShowNotice(result);
            }

        });
    }

}
