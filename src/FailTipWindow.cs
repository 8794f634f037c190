/*
 * Sets the tip window's title and close labels. On Reset it tells every tip element to refresh
 * itself for the player's current mPoint.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

public class FailTipWindow : MonoBehaviour
{
	public GameObject m_Label_Title;
	public GameObject m_Label_Close;
	public List<GameObject>	m_ElementList = new List<GameObject>();
	// Use this for initialization
	void Start()
	{
		m_Label_Title.GetComponent<UILabel>().text = "任务提示";
		m_Label_Close.GetComponent<UILabel>().text = "取消";
	}
	
	void Update()
	{
		
	}

	void Reset()
	{
		for( int ii = 0 ; ii < m_ElementList.Count ; ++ii )
		{
			m_ElementList[ii].SendMessage( "Reset",Singleton<PlayerHelper>.InStance().mPoint,SendMessageOptions.DontRequireReceiver );
		}
	}
}
