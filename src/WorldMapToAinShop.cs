/*
 * Leaves the world map for the shop on click. A 1.3 s loading overlay opens first, and after 1.25
 * s EventFun hides the map, sends DeleteLevel, opens and resets both the shop window and its
 * scene, and advances three covers. The switch therefore runs before the overlay's 1.3 s elapse.
 */
using UnityEngine;

public class WorldMapToAinShop : MonoBehaviour {

    void OnClick()
    {
        SmallLoading.GetInit().Open(1.3f, false, true);
        // Invoke calls EventFun by name, so renaming the method breaks the delayed switch.
        Invoke("EventFun", 1.25f);
    }

    void EventFun()
    {
        Base ui = Base.GetInit();

        ui.m_WorldMapWindow.SetActive(false);
        ui.SendMessage("DeleteLevel", SendMessageOptions.DontRequireReceiver);
        ui.m_AinShop.SetActive(true);
        ui.m_AinShop.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);

        ui.m_AinShop_Scene.SetActive(true);
        ui.m_AinShop_Scene.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);

        ui.m_Cover_ToAinShop.SendMessage("Cover_Next", SendMessageOptions.DontRequireReceiver);
        ui.m_Cover_Check.SendMessage("Cover_Next", SendMessageOptions.DontRequireReceiver);
        ui.m_Cover_SetAttire.SendMessage("Cover_Next", SendMessageOptions.DontRequireReceiver);
    }

}
