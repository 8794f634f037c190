/*
 * On Start, writes a fixed prompt into the referenced label.
 */
using UnityEngine;

public class Beauty_Leave : MonoBehaviour 
{
	public GameObject m_TextLabel;

	void Start()
	{
		m_TextLabel.GetComponent<UILabel>().text = "你确定要离开吗？";
	}

	void Reset() 
	{

	}
}
