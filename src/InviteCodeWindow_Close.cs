/*
 * On click, sends OpenWindow with 0 up the parent chain.
 */
using UnityEngine;
using LitJson;

public class InviteCodeWindow_Close : MonoBehaviour
{
	void OnClick()
	{
		SendMessageUpwards( "OpenWindow",0,SendMessageOptions.DontRequireReceiver );
	}
}
