/*
 * Confirms joining the 1v1 arena for one unit of material 76. Start shows the price. Cost_Confirm
 * counts the material held and either sends the join request, which on success swaps the entry
 * panel for the reset prize panel, or shows a newbie tip when none is held.
 */
using System;
using UnityEngine;
using LitJson;
using Mono.Data.Sqlite;

public class OneVsOne_StarCost : MonoBehaviour
{
    public GameObject m_Info_Label = null;

    // Use this for initialization
    void Start()
    {
        String str_Info = String.Format("需要花费 {0} 个星星素材，\n你确定要参加吗？", 1);
        m_Info_Label.GetComponent<UILabel>().text = str_Info;
    }

    // Update is called once per frame
    void Update()
    {

    }

    void Reset()
    {
      
    }

    void Cost_Confirm()
    {
        GameObject ui = GameObject.FindWithTag("UI");

        int count = 0;
        LadiesAsset star_asset = MaterialDepotHelper.InStance().FindMaterial(76);
        // A missing material entry counts as zero held.
        if (star_asset != null)
        {
            count = star_asset.num;
        }

        // The required count of 1 matches the number Start shows; the two must change together.
        if (count >= 1)
        {
            // ScaleEnd goes to this object before the request, whatever the reply turns out to be.
            SendMessage("ScaleEnd", SendMessageOptions.DontRequireReceiver);
            HeartArenaHelper.InStance().OnAskJoinHeartArena(delegate(JsonData resp)
            {
                int result = (int)resp["result"];
                if (result == (int)ERequestResult.Success)
                {
                    ui.GetComponent<Base>().m_1v1_Entry.SetActive(false);

                    ui.GetComponent<Base>().m_1v1_Prize.SetActive(true);
                    ui.GetComponent<Base>().m_1v1_Prize.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);

                }
                else
                {
                    // On failure the entry panel stays and only a notice is shown.
                    GameData.ShowNotice(result);

                }

            });
        }
        else
        {
            ui.GetComponent<Base>().m_NewbieTipWindow.SetActive(true);
            ui.GetComponent<Base>().m_NewbieTipWindow.SendMessage("Reset", "星星素材不够，\n不能参加啊！", SendMessageOptions.DontRequireReceiver);

        }

    }
}
