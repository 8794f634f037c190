/*
 * On click, sends ItemNumChange with m_bAdd to the counter held by the UI-tagged object.
 */
using UnityEngine;

public class CounterNumChange : MonoBehaviour
{
    public bool m_bAdd;

    void OnClick()
    {
        GameObject uiObj = GameObject.FindWithTag("UI");
        uiObj.GetComponent<Base>().m_Counter.SendMessage("ItemNumChange", m_bAdd, SendMessageOptions.DontRequireReceiver);
    }
}
