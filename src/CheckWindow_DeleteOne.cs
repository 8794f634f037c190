/*
 * Clicking passes this element's m_nIndex to the check window's UnCheckOne handler.
 */
using UnityEngine;

public class CheckWindow_DeleteOne : MonoBehaviour
{
    public int m_nIndex;

    void OnClick() 
    {
        GameObject ui = GameObject.FindWithTag("UI");
        ui.GetComponent<Base>().m_CheckWindow.SendMessage("UnCheckOne", m_nIndex, 
            SendMessageOptions.DontRequireReceiver);
    }
}
