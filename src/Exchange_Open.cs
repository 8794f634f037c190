/*
 * On click, opens the loading overlay. 1.25 seconds later it hides the world map, sends
 * DeleteLevel to Base, and shows the exchange background with everything and the girl hidden. It
 * then resets the exchange UI and advances its cover.
 */
using UnityEngine;

public class Exchange_Open : MonoBehaviour {

    public EUI_Type m_eType = EUI_Type.Exchange_Day;

    void OnClick()
    {
        SmallLoading.GetInit().Open(1.3f, false, true);
        Invoke("EventFun", 1.25f);
    }

    private void EventFun()
    {
        Base.GetInit().m_WorldMapWindow.SetActive(false);
        Base.GetInit().SendMessage("DeleteLevel", SendMessageOptions.DontRequireReceiver);

        // The background is activated before HideAll and HideGirl so that both messages reach it.
        Base.GetInit().m_Exchange_BG.SetActive(true);
        Base.GetInit().m_Exchange_BG.SendMessage("HideAll", SendMessageOptions.DontRequireReceiver);
        Base.GetInit().m_Exchange_BG.SendMessage("HideGirl", SendMessageOptions.DontRequireReceiver);
        Base.GetInit().m_Exchange_UI.SetActive(true);
        Base.GetInit().m_Exchange_UI.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);
        Base.GetInit().m_Cover_Exchange.SendMessage("Cover_Next", SendMessageOptions.DontRequireReceiver);
    }
}
