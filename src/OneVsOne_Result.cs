/*
 * Plays the timed sequence after a 1v1 round and then routes to the next panel. Reset stores the
 * SCRetHeartMatchResult, restarts the clock and hides the win markers and scores. Update maps
 * elapsed seconds to stages 0 to 5, and CustomEvent runs each stage once: it animates both scores,
 * shows the winner's marker, announces any gold, sends NextOne to the item window and finally
 * calls Close. Close picks the follow-up panel from the outcome and from HeartArenaHelper's win
 * count.
 */
using System;
using UnityEngine;
using LitJson;
using Mono.Data.Sqlite;

public class OneVsOne_Result : MonoBehaviour
{   
    public GameObject m_Title_Label = null;

    public GameObject m_Win_Ain = null;
    public GameObject m_Win_Other = null;

    public GameObject m_Score_Ain = null;
    public GameObject m_Score_Other = null;

    public GameObject m_Name_Label_Ain = null;
    public GameObject m_Name_Label_Other = null;

    float m_ftTime;
    /// <summary>
    /// Result of the last round; succ, sscore, score, money, theme and name are read from it.
    /// </summary>
    SCRetHeartMatchResult m_Data = new SCRetHeartMatchResult();
    /// <summary>
    /// Highest stage already run; Reset sets it back to -1.
    /// </summary>
    int m_nProgress = -1;

    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

        // Stage windows in seconds after Reset: stage 0 until 2, 1 until 5, 2 until 7, 3 until 10,
        // 4 until 11, then 5; e.g. 6.0 s selects stage 2.
        float dt = Time.time - m_ftTime;
        if (dt < 2.0f)
        {
            CustomEvent(0);
        }
        else if (dt < 5.0f)
        {
            CustomEvent(1);
        }
        else if (dt < 7.0f)
        {
            CustomEvent(2);
        }
        else if (dt < 10.0f)
        {
            CustomEvent(3);
        }
        else if (dt < 11.0f)
        {
            CustomEvent(4);
        }
        else
        {
            CustomEvent(5);
        }

    }
    void CustomEvent(int nProgress)
    {   
        GameObject oUI = GameObject.FindWithTag("UI");
        // Each stage runs once and only forward; a late frame can skip a stage, e.g. going from
        // 1.9 s to 5.5 s runs stage 2 without stage 1.
        if (m_nProgress >= nProgress)
        {
            return;
        }
        m_nProgress = nProgress;
        switch (m_nProgress)
        {
            case 0:
                {
                }
                break;
            case 1:
                {
                    ScoreLerp.ScoreInfo scoreInfo;

                    // One ScoreInfo is filled with sscore and sent to this player's score, then
                    // refilled with score and sent to the opponent's; both sends set bReset.
                    scoreInfo = new ScoreLerp.ScoreInfo();
                    scoreInfo.bReset = true;
                    scoreInfo.ftDestNum = m_Data.sscore;
                    m_Score_Ain.SetActive(true);
                    m_Score_Ain.SendMessage("SetDestNum", scoreInfo, SendMessageOptions.DontRequireReceiver);
                    
                    scoreInfo.bReset = true;
                    scoreInfo.ftDestNum = m_Data.score;
                    m_Score_Other.SetActive(true);
                    m_Score_Other.SendMessage("SetDestNum", scoreInfo, SendMessageOptions.DontRequireReceiver);

                }
                break;
            case 2:
                {
                    Vector3 orgPos = Vector3.zero;
                    // A succ of 1 is a win for this player; any other value shows the opponent's
                    // marker.
                    if (m_Data.succ == 1)
                    {
                        m_Win_Ain.SetActive(true);
                        m_Win_Ain.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);
                        orgPos = m_Win_Ain.transform.position;
                    }
                    else
                    {
                        m_Win_Other.SetActive(true);
                        m_Win_Other.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);
                        orgPos = m_Win_Other.transform.position;
                    }
                }
                break;
            case 3:
                {
                    // Gold is announced only when the round paid more than zero money.
                    if (m_Data.money > 0)
                    {
                        ItemDesc desc = new ItemDesc();
                        desc.type = (int)ETStuff.eGold;
                        desc.FillParam(m_Data.money, 0);

                        GameData.ShowItemGet(desc);
                    }
                }
                break;
            case 4:
                {
                    // Sends NextOne to the item-get window one second before Close runs.
                    oUI.GetComponent<Base>().m_GetItemWindow.SendMessage("NextOne", SendMessageOptions.DontRequireReceiver);
                }
                break;
            case 5:
                {   
                    Close();
                }
                break;
            default:
                break;

        }

    }

    void Close()
    {   
        GameObject oUI = GameObject.FindWithTag("UI");
        // Routing: a win with the count at exactly 10 claims the prize at once; a win below 3 goes
        // back to the prize panel; any other win count opens the prize tip; a loss below 3 opens
        // the fail tip, and a loss from 3 on offers a relive.
        if (m_Data.succ == 1)
        {   
            //胜利
            if (HeartArenaHelper.InStance().mWins == 10)
            {
                //进入去领取大奖界面
                HeartArenaHelper.InStance().OnAskHeartArenaPrize(delegate(JsonData resp)
                {
                    // Same claim-and-return handling as OneVsOne_PrizeTip.GetPrize, without the
                    // ScaleEnd message.
                    int result = (int)resp["result"];
                    Debug.Log("1v1 领奖" + result);

                    if (result == (int)ERequestResult.Success)
                    {
                        //获得一个宝石和装备
                        int gem = (int)resp["gems"];
                        int cloth = (int)resp["cloth"];
                        
                        ItemDesc gemdesc = new ItemDesc();
                        gemdesc.type = (int)ETStuff.eGem;
                        gemdesc.FillParam(gem, 0);
                        GameData.ShowItemGet(gemdesc);

                        ItemDesc attiredesc = new ItemDesc();
                        attiredesc.type = (int)ETStuff.eAttire;
                        attiredesc.FillParam(cloth, 1);
                        GameData.ShowItemGet(attiredesc);

                        //关闭游戏界面，进入准备界面(申请比赛)
                        Base.GetInit().m_1v1_Result.SetActive(false);
                        Base.GetInit().m_PK_BG_Ain.SendMessage("HideAll", SendMessageOptions.DontRequireReceiver);
                        Base.GetInit().m_PK_BG_Ain.SetActive(false);
                        Base.GetInit().m_PK_BG_Other.SendMessage("HideAll", SendMessageOptions.DontRequireReceiver);
                        Base.GetInit().m_PK_BG_Other.SetActive(false);
                        Base.GetInit().m_1v1_Entry.SetActive(true);
                        Base.GetInit().m_1v1_Entry.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);

                    }
                    else
                    {
                        GameData.ShowNotice(result);

                    }

                });
             
            }
            else if (HeartArenaHelper.InStance().mWins < 3)
            {
                //还没有达到一个邪恶的标准，不能领取大奖，只能继续比赛
                oUI.GetComponent<Base>().m_1v1_Result.SetActive(false);
                // Closes the result panel and both PK backgrounds, each given HideAll first, then
                // shows the reset prize panel for the next round.
                oUI.GetComponent<Base>().m_PK_BG_Ain.SendMessage("HideAll", SendMessageOptions.DontRequireReceiver);
                oUI.GetComponent<Base>().m_PK_BG_Ain.SetActive(false);
                oUI.GetComponent<Base>().m_PK_BG_Other.SendMessage("HideAll", SendMessageOptions.DontRequireReceiver);
                oUI.GetComponent<Base>().m_PK_BG_Other.SetActive(false);


                oUI.GetComponent<Base>().m_1v1_Prize.SetActive(true);
                oUI.GetComponent<Base>().m_1v1_Prize.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);

            }
            else
            {
                //询问是否要继续赢得更多的大奖
                oUI.GetComponent<Base>().m_1v1_PrizeTip.SetActive(true);
                // This branch leaves the result panel and PK backgrounds active;
                // OneVsOne_PrizeTip.GetPrize closes them if the player claims.
                oUI.GetComponent<Base>().m_1v1_PrizeTip.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);
            }
        }
        else
        {   
            //失败了
            if (HeartArenaHelper.InStance().mWins < 3)
            {
                oUI.GetComponent<Base>().m_1v1_FailTip.SetActive(true);
                oUI.GetComponent<Base>().m_1v1_FailTip.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);
            }
            else
            {
                String strTemp = @"好可惜，想不到竟然输掉了，不过可以有复活的机会，您是要继续呢还是要退出呢？";
                oUI.GetComponent<Base>().m_1v1_Relive.SetActive(true);
                // The message goes to OneVsOne_Relive.Reset, which shows it as the panel title.
                oUI.GetComponent<Base>().m_1v1_Relive.SendMessage("Reset", strTemp, SendMessageOptions.DontRequireReceiver);
            }
          
        }


    }

    void HideAll()
    {
        // Hides both win markers and both scores; Reset calls this so that each new result starts
        // with them hidden.
        m_Win_Ain.SetActive(false);
        m_Win_Other.SetActive(false);
        m_Score_Ain.SetActive(false);
        m_Score_Other.SetActive(false);
    }

    void Reset(SCRetHeartMatchResult data)
    {
        // The stored data is replaced, and the clock and stage are reset so Update plays the
        // sequence again from stage 0.
        m_Data = data;
        m_ftTime = Time.time;
        m_nProgress = -1;
        m_Title_Label.GetComponent<UILabel>().text = m_Data.theme;
        // The left name is this player's name from PlayerHelper; the right name is the opponent's,
        // taken from the result.
        m_Name_Label_Ain.GetComponent<UILabel>().text = PlayerHelper.InStance().mName;
        m_Name_Label_Other.GetComponent<UILabel>().text = m_Data.name;
        HideAll();

    }

}
