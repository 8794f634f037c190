/*
 * Turns the mouse or touch position into height-normalized coordinates and sends them to the UI
 * root's touch-effect object. This happens only when the point has moved far enough from the last
 * one sent. Update takes the mouse path on the Windows editor, player and web player, and the
 * touch path everywhere else. Both paths share m_vLastPos.
 */
using UnityEngine;

//处理在游戏界面中触摸事件

public class TouchEffect_Trigger : MonoBehaviour {
	
	/// <summary>
	/// 点击效果
	/// </summary>
	GameObject m_UI = null;			//UI节点
	/// <summary>
	/// The last point sent to the effect, in the normalized units below. It starts at the origin.
	/// </summary>
	private Vector3 m_vLastPos = Vector3.zero;		//上一次鼠标位置
	void Update ()
	{
		if(null == m_UI){
			m_UI = GameObject.FindWithTag("UI");
		}
		
		if(Application.platform == RuntimePlatform.WindowsEditor ||
		   Application.platform == RuntimePlatform.WindowsPlayer ||
		   Application.platform == RuntimePlatform.WindowsWebPlayer)
		{
			Control_PC ();
		}
		else
		{
			Control_Android ();
		}
	}

	void Control_PC(){
		// ------------------- PC平台触摸效果,处理鼠标
		Vector3 v3Pos =  Input.mousePosition;
		Vector3 vPos = Vector3.zero;
		// Screen height maps to -1..1 and width to plus or minus the aspect ratio, centred on the
		// screen. On a 960x640 screen, a pointer at (480,320) gives (0,0) and x=960 gives 1.5.
		vPos.x = (-1.0f) * Screen.width / Screen.height + v3Pos.x / Screen.height * 2.0f ;
		vPos.y = (-1) + v3Pos.y / Screen.height * 2.0f;

		if(Input.GetKey(KeyCode.Mouse0) || Input.GetKey(KeyCode.Mouse1)){
			// 0.05 units is 16 pixels on a 640-pixel-high screen. Smaller moves while a button is
			// held send nothing.
			if(Vector3.Distance(m_vLastPos, vPos) < 0.05f){
				return;
			}
			m_vLastPos = vPos;
			m_UI.GetComponent<Base>().m_TouchEffect_UI.SendMessage("ShowTouchEffect",vPos,SendMessageOptions.DontRequireReceiver);
		}
	}

	void Control_Android(){
		// ------------------ 移动端触摸效果，处理触摸屏
		Vector3 v3Pos = Vector3.zero;
		Vector3 vPos = Vector3.zero;
		for(int i = 0;i < Input.touchCount; i++){
			v3Pos =  Input.GetTouch(i).position;
			vPos = Vector3.zero;
			vPos.x = (-1.0f) * Screen.width / Screen.height + v3Pos.x / Screen.height * 2.0f ;
			vPos.y = (-1) + v3Pos.y / Screen.height * 2.0f;
			// Only the first touch is examined. If it is within 0.05 of the last point the method
			// returns; otherwise it is sent and the loop breaks.
			if(Vector3.Distance(m_vLastPos, vPos) < 0.05f){
				return;
			}
			m_vLastPos = vPos;
			m_UI.GetComponent<Base>().m_TouchEffect_UI.SendMessage("ShowTouchEffect",vPos,SendMessageOptions.DontRequireReceiver);
			break;
		}
	}
	

}
