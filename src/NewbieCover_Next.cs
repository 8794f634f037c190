/*
 * Click handler that advances the target tutorial cover by one step.
 */
using UnityEngine;

public class NewbieCover_Next : MonoBehaviour {

	public GameObject m_Target_Obj;
	
	void OnClick()
    {
		m_Target_Obj.SendMessage("Cover_Next", SendMessageOptions.DontRequireReceiver);
		
	}
}
