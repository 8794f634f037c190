/*
 * On click, sends Reset with this instance's m_nType to the beauty UI, so each widget can select
 * its own type.
 */
using UnityEngine;

public class SetBeautyType : MonoBehaviour
{
    void OnClick()
    {
        GameObject UI_Obj = GameObject.FindWithTag("UI");

        UI_Obj.GetComponent<Base>().m_Beauty_UI.SendMessage("Reset", m_nType, SendMessageOptions.DontRequireReceiver);
    }

    public int m_nType;
}
