/*
 * On click, clears and hides both PK backgrounds and the PK UI, then shows the other player's shop
 * UI and scene again.
 */
using UnityEngine;

public class PK_UI_Close : MonoBehaviour
{
    void OnClick()
    {
		GameObject UI_Obj = GameObject.FindWithTag("UI");

        // Each HideAll precedes its SetActive(false) because SendMessage does not reach an
        // inactive object.
        UI_Obj.GetComponent<Base>().m_PK_BG_Ain.SendMessage("HideAll", SendMessageOptions.DontRequireReceiver);
        UI_Obj.GetComponent<Base>().m_PK_BG_Ain.SetActive(false);

        UI_Obj.GetComponent<Base>().m_PK_BG_Other.SendMessage("HideAll", SendMessageOptions.DontRequireReceiver);
        UI_Obj.GetComponent<Base>().m_PK_BG_Other.SetActive(false);

        UI_Obj.GetComponent<Base>().m_PK_UI.SendMessage("HideAll", SendMessageOptions.DontRequireReceiver);
        UI_Obj.GetComponent<Base>().m_PK_UI.SetActive(false);

		UI_Obj.GetComponent<Base>().m_OtherPlayerShop_UI.SetActive(true);
        UI_Obj.GetComponent<Base>().m_OtherPlayerShop_Scene.SetActive(true);
	}
}
