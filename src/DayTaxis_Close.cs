/*
 * On click, clears and hides the girl display, then sends Close to the DayTaxis window.
 */
using UnityEngine;

public class DayTaxis_Close : MonoBehaviour {

    private void OnClick()
    {
        GameObject UI_Obj = GameObject.FindWithTag("UI");

        // HideAll goes before SetActive(false) because SendMessage does not reach an inactive
        // object.
        UI_Obj.GetComponent<Base>().m_Girl.SendMessage("HideAll", SendMessageOptions.DontRequireReceiver);
        UI_Obj.GetComponent<Base>().m_Girl.SetActive(false);

        UI_Obj.GetComponent<Base>().m_DayTaxis.SendMessage("Close", SendMessageOptions.DontRequireReceiver);
    }
}
