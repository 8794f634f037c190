/*
 * On click, opens the loading overlay. After 1.25 seconds, EventFun hides the world map and sends
 * DeleteLevel to Base. It then shows the MissionTaxis window and sends it DynamicShow followed by
 * Reset.
 */
using UnityEngine;

public class MissionTaxis_Open : MonoBehaviour {

    void OnClick()
    {
        SmallLoading.GetInit().Open(1.3f, false, true);
        Invoke("EventFun", 1.25f);
    }

    private void EventFun()
    {
        Base.GetInit().m_WorldMapWindow.SetActive(false);
        Base.GetInit().SendMessage("DeleteLevel", SendMessageOptions.DontRequireReceiver);

        Base.GetInit().m_MissionTaxis.SetActive(true);
        Base.GetInit().m_MissionTaxis.SendMessage("DynamicShow", SendMessageOptions.DontRequireReceiver);
        Base.GetInit().m_MissionTaxis.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);
    }

}
