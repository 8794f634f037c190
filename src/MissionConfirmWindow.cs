/*
 * Sets the confirm window's title text once, when the window first starts.
 */
using UnityEngine;

public class MissionConfirmWindow : MonoBehaviour
{
	public GameObject m_Title_Label;

	// Use this for initialization
	void Start ()
	{
		m_Title_Label.GetComponent<UILabel>().text = "你确定要接受任务吗?";
	}
	

}
