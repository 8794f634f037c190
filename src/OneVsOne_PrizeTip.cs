/*
 * Asks the player, after a winning round that leaves the win count at 3 or more but not 10,
 * whether to keep playing or claim the streak prize. Continue_Play opens the continue panel.
 * GetPrize requests the prize, announces the gem and attire received, and returns the UI to the
 * 1v1 entry panel.
 */
using UnityEngine;
using LitJson;
using Mono.Data.Sqlite;

public class OneVsOne_PrizeTip : MonoBehaviour
{
    public GameObject m_Label_Title = null;

    // Use this for initialization
    void Start()
    {
        m_Label_Title.GetComponent<UILabel>().text = @"可以领取‘连胜大奖’啦！您是继续还是领取呢？再次胜利后的奖品更丰富哦~";
    }

    // Update is called once per frame
    void Update()
    {

    }

    void Continue_Play()
    {
        GameObject oUI = GameObject.FindWithTag("UI");

        oUI.GetComponent<Base>().m_1v1_Continue.SetActive(true);
        oUI.GetComponent<Base>().m_1v1_Continue.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);

    }

    void GetPrize()
    {
        GameObject oUI = GameObject.FindWithTag("UI");

        // ScaleEnd goes to this object's own components before the request is made, whatever the
        // reply turns out to be.
        SendMessage("ScaleEnd", SendMessageOptions.DontRequireReceiver);

        HeartArenaHelper.InStance().OnAskHeartArenaPrize(delegate(JsonData resp)
        {
            int result = (int)resp["result"];
            Debug.Log("1v1 领奖" + result);

            if (result == (int)ERequestResult.Success)
            {   
                //获得一个宝石和装备
                int gem = (int)resp["gems"];
                int cloth = (int)resp["cloth"];
               
                // The gem and the attire are announced as two separate item-get entries, gem
                // first.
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
                // Each PK background gets HideAll before it is deactivated; the entry panel is
                // then shown and reset for a new run.
                Base.GetInit().m_PK_BG_Ain.SendMessage("HideAll", SendMessageOptions.DontRequireReceiver);
                Base.GetInit().m_PK_BG_Ain.SetActive(false);
                Base.GetInit().m_PK_BG_Other.SendMessage("HideAll", SendMessageOptions.DontRequireReceiver);
                Base.GetInit().m_PK_BG_Other.SetActive(false);
                Base.GetInit().m_1v1_Entry.SetActive(true);
                Base.GetInit().m_1v1_Entry.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);

            }
            else
            {
                // On failure the panels stay as they are and only a notice is shown.
                GameData.ShowNotice(result);
            }

        });

    }
}
