/*
 * On click, sends Close to the friend window held by the UI root's Base component.
 */
using UnityEngine;

public class FriendWindow_Close : MonoBehaviour 
{
	void OnClick()
    {
        GameObject UI_Obj = GameObject.FindWithTag("UI");

        UI_Obj.GetComponent<Base>().m_Friend.SendMessage("Close", SendMessageOptions.DontRequireReceiver);
	}
}
