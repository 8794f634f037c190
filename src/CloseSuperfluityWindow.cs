/*
 * On press-down rather than release, hides the superfluity window.
 */
using UnityEngine;

public class CloseSuperfluityWindow : MonoBehaviour {

    void OnPress(bool isDown)
    {
        if (isDown)
        {
            GameObject UI_Obj = GameObject.FindWithTag("UI");
            UI_Obj.GetComponent<Base>().m_SuperfluityWindow.SetActive(false);

            // BroadcastMessage lets any child of the world map window handle RefreshNewbie, not
            // just scripts on the root object.
            UI_Obj.GetComponent<Base>().m_WorldMapWindow.BroadcastMessage("RefreshNewbie", SendMessageOptions.DontRequireReceiver);
        }
    }
}
