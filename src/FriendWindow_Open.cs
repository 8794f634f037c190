/*
 * On click, activates the friend window before sending Reset, so the message reaches an active
 * object.
 */
using UnityEngine;

public class FriendWindow_Open : MonoBehaviour
{
    void OnClick()
    {
        GameObject UI_Obj = GameObject.FindWithTag("UI");

        UI_Obj.GetComponent<Base>().m_Friend.SetActive(true);
        UI_Obj.GetComponent<Base>().m_Friend.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);
    }
}
