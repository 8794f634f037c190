/*
 * Writes the name passed to Reset into the info label as the result of one transformation.
 */
using UnityEngine;

public class AttireMagicConfirm : MonoBehaviour
{
	public GameObject m_Info_Label;

	private void Reset(string strName)
	{
		m_Info_Label.GetComponent<UILabel>().text = string.Format("本次幻化结果:{0}",strName);
	}
}
