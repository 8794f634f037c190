/*
 * On press down, asks the try-on window held by the UI root's Base to run ScaleEnd.
 */
using UnityEngine;

//关闭试穿界面

public class TryOnWindow_Close : MonoBehaviour {

	void OnPress(bool isDown){
		if(isDown)
		{
			GameObject UI = GameObject.FindWithTag("UI");
			UI.GetComponent<Base>().m_TryOnWindow.SendMessage("ScaleEnd",SendMessageOptions.DontRequireReceiver);	//结束
		}
	}
}
