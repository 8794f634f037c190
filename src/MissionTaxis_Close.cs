/*
 * On click, opens the loading overlay. After 1.25 seconds, EventFun hides the MissionTaxis window,
 * shows and resets the world map, and asks Base to run ChangeLevel.
 */
using UnityEngine;

public class MissionTaxis_Close : MonoBehaviour {

    void OnClick()
    {
        SmallLoading.GetInit().Open(1.3f, false, true);
        Invoke("EventFun", 1.25f);
        
    }

    private void EventFun()
    {
        Base.GetInit().m_MissionTaxis.SetActive(false);

        Base.GetInit().m_WorldMapWindow.SetActive(true);
        Base.GetInit().m_WorldMapWindow.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);
        Base.GetInit().SendMessage("ChangeLevel", SendMessageOptions.DontRequireReceiver);
    }
}
