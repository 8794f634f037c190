/*
 * Leaves the world map for the depot on click. A 1.3 s loading overlay opens first, then 1.25 s
 * later EventFun hides the map, sends DeleteLevel, opens the depot window, configures it and
 * advances three covers.
 */
using UnityEngine;

public class WorldMapToDepot : MonoBehaviour {

    void OnClick()
    {
        SmallLoading.GetInit().Open(1.3f, false, true);
        Invoke("EventFun", 1.25f);
    }

    void EventFun()
    {
        Base ui = Base.GetInit();

        ui.m_WorldMapWindow.SetActive(false);
        ui.SendMessage("DeleteLevel", SendMessageOptions.DontRequireReceiver);
        ui.m_DepotWindow.SetActive(true);
        // SetSource is sent before Reset, so the source value 2 is already set when the window
        // resets for AVTMAX.
        ui.m_DepotWindow.SendMessage("SetSource", 2, SendMessageOptions.DontRequireReceiver);
        ui.m_DepotWindow.SendMessage("Reset", AttireTle.EAvtPart.AVTMAX, SendMessageOptions.DontRequireReceiver);

        ui.m_Cover_ToDepot.SendMessage("Cover_Next", SendMessageOptions.DontRequireReceiver);
        ui.m_Cover_ToDepot_2.SendMessage("Cover_Next", SendMessageOptions.DontRequireReceiver);
        ui.m_Cover_ToDepot_3.SendMessage("Cover_Next", SendMessageOptions.DontRequireReceiver);
    }

}
