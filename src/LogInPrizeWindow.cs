/*
 * Shows the daily login prize window. On enable it pushes each day's prize into its element
 * objects and highlights the current sign-in day. GetPrize asks the server to claim the prize. A
 * successful claim credits the item, opens the month prize window and sets the sign-in index to
 * -1, so the next OnEnable highlights no element.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

public class LogInPrizeWindow : MonoBehaviour {

    public GameObject m_Label_Title;
    public GameObject m_Label_Tip_0;
    public GameObject m_Label_Tip_1;
    public GameObject m_Label_GetPrize;

    public List<GameObject> m_Element_List = new List<GameObject>();

    void Start () {

        m_Label_Title.GetComponent<UILabel>().text = "每日登录奖励";
        m_Label_Tip_0.GetComponent<UILabel>().text = "连续登录的次数越多奖励越丰厚";
        m_Label_Tip_1.GetComponent<UILabel>().text = "提示：每日登录奖励每天 0 点恢复";
        m_Label_GetPrize.GetComponent<UILabel>().text = "领取奖励";

    }

    void OnEnable()
    {

        // Element i gets entry i of GameData.m_SevenDayPrize, so that array needs at least as many
        // entries as m_Element_List.
        for (int i = 0; i < m_Element_List.Count;i++ )
        {
            m_Element_List[i].SendMessage("SetData",GameData.m_SevenDayPrize[i],SendMessageOptions.DontRequireReceiver);
            // Only the element whose index equals m_nSevenDaySign is flagged; with -1, none is.
            if (i == GameData.m_nSevenDaySign)
                m_Element_List[i].SendMessage("SelectFlag", true, SendMessageOptions.DontRequireReceiver);
            else
                m_Element_List[i].SendMessage("SelectFlag", false, SendMessageOptions.DontRequireReceiver);
        }
    }

    void GetPrize()
    {
        base.SendMessage("ScaleEnd", SendMessageOptions.DontRequireReceiver);

        CSAskSignDailyAttend tt = new CSAskSignDailyAttend();
        tt.uid = Singleton<PlayerHelper>.InStance().mUID;

        Singleton<UnityHttpHelper>.InStance().Post(tt, 5000, delegate(JsonData resp) {

            int nResult = (int)resp["result"];
            Debug.Log("领取 7 天奖励" + nResult);
            // Result 2 is the only branch that reads type and num and grants the item; any other
            // code goes to ShowNotice.
            if (nResult == 2)
            {
                int nType = (int)resp["type"];
                int nNum = (int)resp["num"];

                ItemDesc desc = new ItemDesc();
                desc.type = nType;
                desc.FillParam(nNum, 0);

                Singleton<PlayerHelper>.InStance().AddItem(desc);
                GameData.ShowItemGet(desc);

                Base.GetInit().m_MonthPrizeWindow.SetActive(true);
                GameData.m_nSevenDaySign = -1;

            }
            else
            {
                GameData.ShowNotice(nResult);
            }

        }); 
    }
	 
}
