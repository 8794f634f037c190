/*
 * Click handler that opens the activities window and sends it SetIndex with this button's
 * m_nIndex.
 */
using UnityEngine;

public class HuoDong_Open : MonoBehaviour
{
    public int m_nIndex = 0;
    public int m_nPart = -1;

    void OnClick()
    {
        Base.GetInit().m_ActivitiesWindow.SetActive(true);
        Base.GetInit().m_ActivitiesWindow.SendMessage("SetIndex", m_nIndex, SendMessageOptions.DontRequireReceiver);
    }	
}
