/*
 * On click, opens the loading overlay; 1.25 seconds later EventFun hides the exchange background
 * and UI, restores the world map and asks Base to run ChangeLevel.
 */
using UnityEngine;

public class Exchange_Close : MonoBehaviour {

    void OnClick()
    {
        SmallLoading.GetInit().Open(1.3f, false, true);
        // EventFun is found by its name as a string, so a rename must update this call.
        Invoke("EventFun", 1.25f);
    }

    private void EventFun()
    {
        Base.GetInit().m_Exchange_BG.SendMessage("HideAll", SendMessageOptions.DontRequireReceiver);
        Base.GetInit().m_Exchange_BG.SetActive(false);
        Base.GetInit().m_Exchange_UI.SetActive(false);
        Base.GetInit().m_WorldMapWindow.SetActive(true);
        Base.GetInit().m_WorldMapWindow.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);
        Base.GetInit().SendMessage("ChangeLevel", SendMessageOptions.DontRequireReceiver);
    }
}
