/*
 * On click, opens the loading overlay and, 1.25 seconds later, hides the mission confirm and
 * mission windows. HideAll is sent before deactivation. It then restores the world map and asks
 * Base to run ChangeLevel.
 */
using UnityEngine;

public class MissionToWorldMap : MonoBehaviour {
	
	void OnClick()
    {
        SmallLoading.GetInit().Open(1.3f, false, true);
        Invoke("EventFun", 1.25f);
    }

    private void EventFun()
    {
        Base.GetInit().m_MissionConfirm.SetActive(false);
        Base.GetInit().m_Mission.SendMessage("HideAll", SendMessageOptions.DontRequireReceiver);
        Base.GetInit().m_Mission.SetActive(false);

        Base.GetInit().m_WorldMapWindow.SetActive(true);
        Base.GetInit().m_WorldMapWindow.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);
        Base.GetInit().SendMessage("ChangeLevel", SendMessageOptions.DontRequireReceiver);
    }
}
