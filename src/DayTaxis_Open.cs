/*
 * Hides whichever attire panel m_eType names, then shows the girl with every part ID at 0 on
 * background 2, with the figure hidden. It then opens the DayTaxis window and resets it with the
 * same type.
 */
using UnityEngine;

// 购买、展示的美女界面关闭按钮
public class DayTaxis_Open : MonoBehaviour
{
    // 返回界面类型
    public EUI_Type m_eType;

    void OnClick()
    {
        GameObject UI_Obj = GameObject.FindWithTag("UI");

        // Only Beauty and Display hide a panel; any other m_eType leaves both panels alone but
        // still opens the DayTaxis window.
        if (m_eType == EUI_Type.Beauty)
        {
            UI_Obj.GetComponent<Base>().m_Attire_Beauty.SetActive(false);
        }
        else if (m_eType == EUI_Type.Display)
        {
            UI_Obj.GetComponent<Base>().m_Attire_Display.SetActive(false);
        }

        // Every part ID is set explicitly to 0, and this data goes to the girl's Reset.
        AvtData avt_Data;
        avt_Data = new AvtData();
        avt_Data.nHair_ID = 0;
        avt_Data.nCoat_ID = 0;
        avt_Data.nUpDress_ID = 0;
        avt_Data.nDownDress_ID = 0;
        avt_Data.nOnePieceDress_ID = 0;
        avt_Data.nStocking_ID = 0;
        avt_Data.nShoes_ID = 0;
        avt_Data.nDeck_Head_ID = 0;
        avt_Data.nDeck_Ear_ID = 0;
        avt_Data.nDeck_Neck_ID = 0;
        avt_Data.nDeck_Hand_ID = 0;
        avt_Data.nDeck_Middle_ID = 0;
        avt_Data.nDeck_Leg_ID = 0;
        avt_Data.nDeck_Other_ID = 0;
        avt_Data.nDeck_Bag_ID = 0;
        avt_Data.nEye_ID = 0;
        avt_Data.nMouth_ID = 0;
        avt_Data.nTattoo_ID = 0;

        // The girl is activated before her messages so they reach her; HideGirl is sent last,
        // after Reset and Change_BG.
        UI_Obj.GetComponent<Base>().m_Girl.SetActive(true);
        UI_Obj.GetComponent<Base>().m_Girl.SendMessage("Reset", avt_Data, SendMessageOptions.DontRequireReceiver);
        UI_Obj.GetComponent<Base>().m_Girl.SendMessage("Change_BG", 2, SendMessageOptions.DontRequireReceiver);
        UI_Obj.GetComponent<Base>().m_Girl.SendMessage("HideGirl", SendMessageOptions.DontRequireReceiver);

        UI_Obj.GetComponent<Base>().m_DayTaxis.SetActive(true);
        // Forwarding m_eType gives the DayTaxis window the same type that chose which panel was
        // hidden.
        UI_Obj.GetComponent<Base>().m_DayTaxis.SendMessage("Reset", m_eType, SendMessageOptions.DontRequireReceiver);
    }
}
