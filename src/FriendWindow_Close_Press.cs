/*
 * Sends Close to the friend window when its widget is pressed down, not on click; releases do
 * nothing.
 */
using UnityEngine;

public class FriendWindow_Close_Press : MonoBehaviour {
    void OnPress(bool isDown)
    {
        if (isDown)
        {
            GameObject UI_Obj = GameObject.FindWithTag("UI");

            UI_Obj.GetComponent<Base>().m_Friend.SendMessage("Close", SendMessageOptions.DontRequireReceiver);
        }
    }
}
