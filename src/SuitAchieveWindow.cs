/*
 * Lists suit achievements of one type in a horizontal row of prebuilt elements. Start creates 200
 * elements left to right and fixes the upper X limit. Reset picks the type, and RefreshElement
 * filters the suit honor table by label, recomputes the lower limit and fills one element per
 * match. Elements call RefreshElement back after a prize is claimed, and Close is passed on to
 * every element.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;

public class SuitAchieveWindow : MonoBehaviour
{
	public    GameObject           m_Title_Label;
	public    GameObject           m_Element_Prefab;
	public    GameObject           m_PosObj;
	
	private   float                m_ftMinLeft;
	private   float                m_ftMaxLeft;
	private   float                m_ftDest_X;
	private   float                m_ftLeft           =-510f;			
	private   float                m_ftTop            =696f;				
	/// <summary>
	/// Unscaled spacing; scaled by 0.001041667 it is about 0.5625 per element.
	/// </summary>
	private   float                m_ftHSpace         =540f;				
	
	private   int                  m_nElementNum      =200;
	/// <summary>
	/// Number of elements treated as fitting at once; lists of this length or shorter cannot move.
	/// </summary>
	private   int                  m_nElementNumPerPage=2;				
	private   int                  m_nType            =0;				
	
	private   List<GameObject>     m_ElementList      =new List<GameObject>();
	
	private void Start ()
	{
		m_Title_Label.GetComponent<UILabel>().text="套装成就";
		
		float ftLeft=m_ftLeft*0.001041667f;
		float ftTop =m_ftTop*0.001041667f;
		float ftHSpace=m_ftHSpace*0.001041667f;
		
		m_PosObj.transform.position=new Vector3(m_ftLeft*0.001041667f,m_ftTop*0.001041667f,0);

		// The starting X is the upper limit, and RefreshElement places the lower limit at or below
		// it.
		m_ftMaxLeft=m_ftLeft*0.001041667f;
		SendMessage("SetMaxLeft",m_ftMaxLeft,SendMessageOptions.DontRequireReceiver);
		m_ftDest_X=m_ftLeft*0.001041667f;
		SendMessage("SetDest_X",m_ftDest_X,SendMessageOptions.DontRequireReceiver);
		
		for(int i=0;i<m_nElementNum;i++)
		{
			GameObject element=(GameObject)Instantiate(m_Element_Prefab,new Vector3(ftLeft,ftTop,0f),Quaternion.identity);
			element.transform.parent=m_PosObj.transform;
			element.SendMessage("SetIndex",i+1,SendMessageOptions.DontRequireReceiver);
			
			ftLeft+=ftHSpace;
			
			m_ElementList.Add(element);
		}

		// RefreshElement runs with type 0 until Reset chooses another type.
		RefreshElement();
	}

	private void Reset(int nType)
	{
		// If Reset arrives before Start, no elements exist yet, so only the limit is sent.
		m_nType=nType;
		RefreshElement();
	}
	
	private void RefreshElement()
	{
		List<SuitHornor> lstSuitHornor=new List<SuitHornor>();
		List<int> suitHornorIDList = new List<int>(Singleton<SuitHornorHelper>.InStance().mSuitHornorTle.Keys);
		for(int i = 0; i < suitHornorIDList.Count; i ++){
			// Entries are kept only when their label equals m_nType, and their order follows the
			// table's key enumeration.
			if(m_nType == Singleton<SuitHornorHelper>.InStance().mSuitHornorTle[suitHornorIDList[i]].label){
				lstSuitHornor.Add(Singleton<SuitHornorHelper>.InStance().mSuitHornorTle[suitHornorIDList[i]]);
			}
		}

		float ftWidth=m_ftHSpace*0.001041667f;
		// Example: 5 matches give min = max - 0.5625*(5-2), about max-1.69. With 2 or fewer
		// matches min would lie above max, so it is clamped to max.
		m_ftMinLeft=m_ftMaxLeft-ftWidth*(lstSuitHornor.Count-m_nElementNumPerPage);
		if(m_ftMinLeft>m_ftMaxLeft)
		{
			m_ftMinLeft=m_ftMaxLeft;
		}
		SendMessage("SetMinLeft",m_ftMinLeft,SendMessageOptions.DontRequireReceiver);
		
		for(int i=0;i<m_ElementList.Count;i++)
		{
			// Matches beyond the 200th get no element.
			if(i>=lstSuitHornor.Count)
			{
				m_ElementList[i].SetActive(false);
			}
			else
			{
				m_ElementList[i].SetActive(true);
				m_ElementList[i].SendMessage("SetData",lstSuitHornor[i],SendMessageOptions.DontRequireReceiver);
			}
		}
	}
	
	private void Close ()
	{
		for(int i=0;i<m_ElementList.Count;i++)
		{
			m_ElementList[i].SendMessage("Close",SendMessageOptions.DontRequireReceiver);
		}
	 }
}
