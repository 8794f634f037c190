/*
 * Sets the exit confirmation window's title text when it starts.
 */
using UnityEngine;

public class ExitGameWindow : MonoBehaviour {

	//-------------------------------------------------
	
	public GameObject m_Title_Label;
	
	//-------------------------------------------------
	
	void Start() {
		m_Title_Label.GetComponent<UILabel>().text = "你确定要退出游戏吗？";
	}
	
	//-------------------------------------------------
}
