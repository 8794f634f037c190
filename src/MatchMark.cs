/*
 * On click, sends this mark's evaluation level, F by default, to the Mark handler of
 * m_Attire_Mark.
 */
using UnityEngine;

public class MatchMark : MonoBehaviour
{
    public EMissionEvaLV m_eLv = EMissionEvaLV.EMISSIONEVA_LV_F;

    void OnClick()
    {
        GameObject cObj = GameObject.FindWithTag("UI");
        cObj.GetComponent<Base>().m_Attire_Mark.SendMessage("Mark", m_eLv, SendMessageOptions.DontRequireReceiver);
    }
}
