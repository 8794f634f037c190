/*
 * Drives the transformation panel, which has preview cards and one result card. Reset clears every
 * card and the source button and returns the panel to its starting buttons. MagicEnd hides the
 * previews, shows the result card for m_MagicResult and opens the confirm dialog with its name.
 */
using UnityEngine;
using System.Collections.Generic;

public class AttireMagicWindow : MonoBehaviour
{
	public GameObject m_Title_Label;
	public GameObject m_Src_Button;
	public GameObject m_ToMagic_Button;
	public GameObject m_GemCostLabel;
	public GameObject m_Result_Card;
	public GameObject m_Exit_Button;

	public List<GameObject> m_Card_List = new List<GameObject>();
	
	private AttireTle m_MagicResult = new AttireTle();

	// Use this for initialization
	void Start ()
	{
	}

	void Reset()
	{
		// Each card is activated only while it receives SetIconToNull, since SendMessage does not
		// reach inactive objects, and is then hidden again.
		for(int i = 0;i<m_Card_List.Count;i++)
		{
			m_Card_List[i].SetActive(true);
			m_Card_List[i].SendMessage("SetIconToNull",SendMessageOptions.DontRequireReceiver);
			m_Card_List[i].SetActive(false);
		}

		m_Result_Card.SetActive(true);
		m_Result_Card.SendMessage("SetIconToNull",SendMessageOptions.DontRequireReceiver);
		m_Result_Card.SetActive(false);

		m_Src_Button.SetActive(true);
		m_Src_Button.SendMessage("SetIconToNull",SendMessageOptions.DontRequireReceiver);
		m_ToMagic_Button.SetActive(false);

		m_Exit_Button.SetActive(true);
	}

	void SetSrcClothingID(uint nID)
	{
	}

	void ToMagic()
	{
	}

	void MagicEnd()
	{
		//停止所有预览 显示结果
		for(int i = 0 ; i< m_Card_List.Count;i++)
		{
			m_Card_List[i].SetActive(false);
		}

		m_Result_Card.SetActive(true);
		// SetData on the result card and Reset on the confirm dialog both read m_MagicResult, so
		// it has to hold the result before MagicEnd runs.
		m_Result_Card.SendMessage("SetData",m_MagicResult.nItemID,SendMessageOptions.DontRequireReceiver);

		GameObject src = GameObject.FindWithTag("UI");
		src.GetComponent<Base>().m_AttireMagicConfirm.SetActive(true);
		src.GetComponent<Base>().m_AttireMagicConfirm.SendMessage("Reset",m_MagicResult.strName,SendMessageOptions.DontRequireReceiver);
	}

	void GetPrize()
	{
	}
}
