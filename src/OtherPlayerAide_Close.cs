/*
 * On click, broadcasts ScaleEnd to the other player's aide window and all of its children.
 */
using UnityEngine;

public class OtherPlayerAide_Close : MonoBehaviour 
{
	void OnClick()
    {
        GameObject UI_Obj = GameObject.FindWithTag("UI");

        UI_Obj.GetComponent<Base>().m_OtherPlayerAide.BroadcastMessage("ScaleEnd", SendMessageOptions.DontRequireReceiver);
	}
}
