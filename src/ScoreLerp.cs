/*
 * Animates a five-digit score: SetDestNum sets the target, and each Update eases the current value
 * toward it. The integer part is shown as num-0 to num-9 sprites in m_NumList[0] to [4], so the
 * list needs five entries.
 */
using UnityEngine;
using System.Collections.Generic;

public class ScoreLerp : MonoBehaviour {

	public struct ScoreInfo
	{
		public float ftDestNum;
		public bool	 bReset;
	};

	private float  m_ftCurNum	=	0.0f;
	private float  m_ftDestNum	=	0.0f;

	public List<GameObject> m_NumList = new List<GameObject>();


	// Update is called once per frame
	void Update () 
	{

		// Moving deltaTime*5 of the remaining gap each frame gives an ease-out that slows near the
		// target and never lands exactly on it.
		m_ftCurNum = Mathf.Lerp(m_ftCurNum,m_ftDestNum,Time.deltaTime * 5.0f);
		
		int nCurNum = (int)m_ftCurNum;


		
		int nNum = nCurNum / 10000;
		// Values of 100000 and above overflow the leading digit, which then shows 0: 123456 gives
		// 12 here and displays 03456.
		if(nNum <= 9)
			m_NumList[0].GetComponent<UISprite>().spriteName = string.Format("num-{0}",nNum);
		else
			m_NumList[0].GetComponent<UISprite>().spriteName = string.Format("num-{0}",0);
		
		
		nCurNum %= 10000;
		nNum = nCurNum / 1000;
		if(nNum <= 9)
			m_NumList[1].GetComponent<UISprite>().spriteName = string.Format("num-{0}",nNum);
		else
			m_NumList[1].GetComponent<UISprite>().spriteName = string.Format("num-{0}",0);
		
		
		nCurNum %= 1000;
		nNum = nCurNum / 100;
		if(nNum <= 9)
			m_NumList[2].GetComponent<UISprite>().spriteName = string.Format("num-{0}",nNum);
		else
			m_NumList[2].GetComponent<UISprite>().spriteName = string.Format("num-{0}",0);
		
		
		nCurNum %= 100;
		nNum = nCurNum / 10;
		if(nNum <= 9)
			m_NumList[3].GetComponent<UISprite>().spriteName = string.Format("num-{0}",nNum);
		else
			m_NumList[3].GetComponent<UISprite>().spriteName = string.Format("num-{0}",0);
		
		
		nCurNum %= 10;
		nNum = nCurNum / 1;
		if(nNum <= 9)
			m_NumList[4].GetComponent<UISprite>().spriteName = string.Format("num-{0}",nNum);
		else
			m_NumList[4].GetComponent<UISprite>().spriteName = string.Format("num-{0}",0);
		

	}
	
	void SetDestNum(ScoreInfo info)
	{
		if(info.bReset)
		{
			m_ftCurNum = 0.0f;

			for(int ii = 0; ii < m_NumList.Count; ++ii)
			{
				m_NumList[ii].GetComponent<UISprite>().spriteName = string.Format("num-{0}",0);
			}

			
		}

		// The extra 0.5 lets truncation reach the target: for 250, the value eases toward 250.5
		// and displays 250 once it passes 250.0.
		m_ftDestNum = info.ftDestNum + 0.5f;
	}

}
