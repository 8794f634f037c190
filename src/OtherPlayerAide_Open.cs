/*
 * On press-down rather than release, activates the other player's aide window. Reset is sent only
 * afterwards, since an inactive object receives no messages.
 */
using UnityEngine;

public class OtherPlayerAide_Open : MonoBehaviour 
{
    void OnPress(bool isDown)
    {
        if (isDown)
        {
            GameObject UI_Obj = GameObject.FindWithTag("UI");
            UI_Obj.GetComponent<Base>().m_OtherPlayerAide.SetActive(true);
            UI_Obj.GetComponent<Base>().m_OtherPlayerAide.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);
        }
    }
}
