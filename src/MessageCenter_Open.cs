/*
 * On click, hides the superfluity window and the world map, and sends DeleteLevel to the UI root.
 */
using UnityEngine;

public class MessageCenter_Open : MonoBehaviour {

    void OnClick()
    {
        GameObject UI_Obj = GameObject.FindWithTag("UI");
        UI_Obj.GetComponent<Base>().m_SuperfluityWindow.SetActive(false);
        UI_Obj.GetComponent<Base>().m_WorldMapWindow.SetActive(false);
        UI_Obj.SendMessage("DeleteLevel", SendMessageOptions.DontRequireReceiver);

        // Activation comes first so that DynamicShow and then Reset both reach the message center.
        UI_Obj.GetComponent<Base>().m_MessageCenter.SetActive(true);
        UI_Obj.GetComponent<Base>().m_MessageCenter.SendMessage("DynamicShow", SendMessageOptions.DontRequireReceiver);
        UI_Obj.GetComponent<Base>().m_MessageCenter.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);
    }
}
