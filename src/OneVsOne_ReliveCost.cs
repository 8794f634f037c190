/*
 * Prices and confirms a relive after a lost 1v1 round. Reset works out the gem cost from the
 * current win count and shows it. Cost_Confirm checks the player's gems against that stored cost
 * and, when the request succeeds, moves from the play screens to the prize panel. Reset must run
 * before Cost_Confirm, because the cost is only set there.
 */
using System;
using UnityEngine;
using LitJson;
using Mono.Data.Sqlite;

public class OneVsOne_ReliveCost : MonoBehaviour
{   
    public GameObject m_Label_Title = null;

    /// <summary>
    /// Cost from the latest Reset; it stays 0 until Reset first runs.
    /// </summary>
    int m_nGemCost = 0;

    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void Reset()
    {
        //1. calc cost
        if (HeartArenaHelper.InStance().mWins < 3)
        {
            // Below three wins the relive is free; from three on, Common.CalcHeartAgainGems sets
            // the price from the win count.
            m_nGemCost = 0;
        }
        else
        {
            m_nGemCost = Common.CalcHeartAgainGems(HeartArenaHelper.InStance().mWins);
        }
        m_Label_Title.GetComponent<UILabel>().text = String.Format("复活需要花费 {0} 宝石，\n你确定要复活吗？", m_nGemCost);

    }

    void Cost_Confirm()
    {   
        GameObject oUI = GameObject.FindWithTag("UI");

        // With a cost of 0, this check passes for any non-negative gem count.
        if (PlayerHelper.InStance().GetGem() < m_nGemCost)
        {
            oUI.GetComponent<Base>().m_PayTipWindow.SetActive(true);
            oUI.GetComponent<Base>().m_PayTipWindow.SendMessage("Reset", EUI_Type.PayTip_Gem, SendMessageOptions.DontRequireReceiver);
        }
        else
        {

            SendMessage("ScaleEnd", SendMessageOptions.DontRequireReceiver);
            HeartArenaHelper.InStance().OnAskHeartArenaAgain( delegate( JsonData resp )
            {
                int result = (int)resp["result"];
                // The reply's gem field is read only for the log line.
                int gem = (int)resp["gem"];
                Debug.Log(String.Format("复活 1v1 {0}  {1}", result, gem));

                if (result == (int)ERequestResult.Success)
                {
                    //进入去领取大奖界面
                    Base.GetInit().m_1v1_Relive.SetActive(false);
                    // Same teardown as OneVsOne_Relive.Exit, but the run goes on: the prize panel
                    // is shown and reset in place of the entry panel.
                    Base.GetInit().m_1v1_Play.SetActive(false);
                    Base.GetInit().m_Theme_BG.SendMessage("HideAll", SendMessageOptions.DontRequireReceiver);
                    Base.GetInit().m_Theme_BG.SetActive(false);
                    Base.GetInit().m_1v1_Result.SetActive(false);
                    Base.GetInit().m_PK_BG_Ain.SendMessage("HideAll", SendMessageOptions.DontRequireReceiver);
                    Base.GetInit().m_PK_BG_Ain.SetActive(false);
                    Base.GetInit().m_PK_BG_Other.SendMessage("HideAll", SendMessageOptions.DontRequireReceiver);
                    Base.GetInit().m_PK_BG_Other.SetActive(false);
                    Base.GetInit().m_1v1_Prize.SetActive(true);
                    Base.GetInit().m_1v1_Prize.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);

                }
                else
                {
                    GameData.ShowNotice(result);
                    
                }

            });
        }
    }

}
