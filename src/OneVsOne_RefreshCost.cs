/*
 * Confirms spending gems to refresh the 1v1 prizes. The cost is a fixed 10 gems, written
 * separately in Reset and in Cost_Confirm, so both must change together.
 */
using System;
using UnityEngine;
using LitJson;
using Mono.Data.Sqlite;

public class OneVsOne_RefreshCost : MonoBehaviour
{   
    public GameObject m_Info_Label = null;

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
        int nGemCost = 10;
        m_Info_Label.GetComponent<UILabel>().text = String.Format(@"是否要花费 {0} 宝石刷新奖励？", nGemCost);
    }

    void Cost_Confirm()
    {   
        GameObject oUI = GameObject.FindWithTag("UI");

        int nGemCost = 10;

        // Too few gems opens the gem pay tip, and no request is sent.
        if (PlayerHelper.InStance().GetGem() < nGemCost)
        {
            oUI.GetComponent<Base>().m_PayTipWindow.SetActive(true);
            oUI.GetComponent<Base>().m_PayTipWindow.SendMessage("Reset", EUI_Type.PayTip_Gem, SendMessageOptions.DontRequireReceiver);
        }
        else
        {
            SendMessage("ScaleEnd", SendMessageOptions.DontRequireReceiver);
            HeartArenaHelper.InStance().OnAskUpdateHeartPrize(delegate(JsonData resp)
            {
                int result = (int)resp["result"];
                // On success the prize panel is reset, so it reads the prize lists and win count
                // from HeartArenaHelper again.
                if (result == (int)ERequestResult.Success)
                {
                    //成功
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
