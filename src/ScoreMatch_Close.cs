/*
 * On click, clears and hides the girl and hides the attire mark panel. It then shows the attire
 * beauty panel, activating it before Reset so the message arrives.
 */
using UnityEngine;

public class ScoreMatch_Close : MonoBehaviour
{
    void OnClick()
    {
        GameObject UI_Obj = GameObject.FindWithTag("UI");

        UI_Obj.GetComponent<Base>().m_Girl.SendMessage("HideAll", SendMessageOptions.DontRequireReceiver);
        UI_Obj.GetComponent<Base>().m_Girl.SetActive(false);

        UI_Obj.GetComponent<Base>().m_Attire_Mark.SetActive(false);
        UI_Obj.GetComponent<Base>().m_Attire_Beauty.SetActive(true);
        UI_Obj.GetComponent<Base>().m_Attire_Beauty.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);
    }
}
