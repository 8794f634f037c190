/*
 * On click, hides the theme taxis panel and returns to the attire theme panel, which is activated
 * before it is sent Reset.
 */
using UnityEngine;

public class ScoreTaxis_Close : MonoBehaviour
{
    void OnClick()
    {
        GameObject UI_Obj = GameObject.FindWithTag("UI");

        UI_Obj.GetComponent<Base>().m_Theme_Taxis.SetActive(false);
        UI_Obj.GetComponent<Base>().m_Attire_Theme.SetActive(true);
        UI_Obj.GetComponent<Base>().m_Attire_Theme.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);
    }
}
