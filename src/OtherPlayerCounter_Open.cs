/*
 * On press-down, sends Open_Counter to the other player's shop UI; releases do nothing.
 */
using UnityEngine;

public class OtherPlayerCounter_Open : MonoBehaviour
{
    void OnPress(bool isDown)
    {
        if (isDown)
        {
            GameObject UI_Obj = GameObject.FindWithTag("UI");

            UI_Obj.GetComponent<Base>().m_OtherPlayerShop_UI.SendMessage("Open_Counter", SendMessageOptions.DontRequireReceiver);
        }
    }
}
