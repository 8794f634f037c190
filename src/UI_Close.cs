/*
 * On press down, closes m_TargetObj by sending it ScaleEnd, or by deactivating it when m_bScaleEnd
 * is false. A missing target does nothing.
 */
using UnityEngine;

//关闭界面

public class UI_Close : MonoBehaviour {
	public GameObject m_TargetObj;
	public bool m_bScaleEnd = true;
	void OnPress(bool isDown){
		if(isDown)
		{
			if(null == m_TargetObj)
			{
				return;
			}
			if(m_bScaleEnd){
				m_TargetObj.SendMessage("ScaleEnd",SendMessageOptions.DontRequireReceiver);
			}else{
				m_TargetObj.SetActive(false);
			}
		}
	}
}
