/*
 * Builds a vertically scrolling ranking list from a fixed pool of row objects. Start creates 50
 * rows under m_PosObj, spaced downward, and gives each row its 1-based rank. It also sends the
 * starting scroll bounds by SendMessage to any handler on this object. Reset clears the data,
 * restores the start position, and asks the server for the ranking; on success the parsed entries
 * go to Base's m_Theme_Taxis object as SetData. SetData stores the list and calls RefreshElement,
 * which recomputes the scroll limit and shows one row per entry.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/*
 * 大赛排名
 * */
public class ScoreTaxisWindow : MonoBehaviour {
	
	//The Label of Title
	public GameObject m_Title_Label;
	public GameObject m_Element_Prefab;
	public GameObject m_PosObj;
	
	/// <summary>
	/// m_ftMinTop and m_ftMaxTop are the container's y bounds in scaled units, and m_ftDest_Y is
	/// its starting target y; all three are passed on through SetMinTop, SetMaxTop and SetDest_Y.
	/// </summary>
	private float m_ftMinTop;
	private float m_ftMaxTop;
	private float m_ftDest_Y;
	
	private float m_ftLeft = -440;
	private float m_ftTop = 570;
	private float m_ftVSpace = 130;
	
	private int m_nElementNum = 50;
	private int m_nElementNumPerPage = 8;
	
	private List<WeekTaxisWindow.TaxisData>	m_Data = new List<WeekTaxisWindow.TaxisData>();
	private List<GameObject>				m_ElementList = new List<GameObject>();

    // Use this for initialization
    void Start () {		
		
		m_Title_Label.GetComponent<UILabel>().text = "大赛排名";
		
		// Layout values are on a 960 scale and multiplying by 1/960 converts them, so a top of 570
		// becomes 0.59375.
		float fOne = 1.0f / 960.0f;
		float fLeft = m_ftLeft * fOne;
		float fTop = m_ftTop * fOne;
		float fVSpace = m_ftVSpace * fOne;
		m_PosObj.transform.position = new Vector3( m_ftLeft * fOne, m_ftTop * fOne, 0.0f );
		
		m_ftMinTop = m_ftTop * fOne;
		
		// DontRequireReceiver means nothing fails if no component here handles the message; the
		// value is simply not used.
		SendMessage("SetMinTop", m_ftMinTop, SendMessageOptions.DontRequireReceiver );
		
		m_ftDest_Y = m_ftTop * fOne;
		SendMessage("SetDest_Y", m_ftDest_Y, SendMessageOptions.DontRequireReceiver );
		
		for ( int i=0; i<m_nElementNum; i++ ) {
			GameObject mElement = (GameObject)GameObject.Instantiate( m_Element_Prefab, new Vector3( fLeft, fTop, 0f ), Quaternion.identity );
			mElement.transform.parent = m_PosObj.transform;
			// Ranks are assigned once, by pool position; later data only changes name and score,
			// so row i always shows rank i + 1.
			mElement.SendMessage("SetIndex", i + 1, SendMessageOptions.DontRequireReceiver );
			
			fTop -= fVSpace;
			
			m_ElementList.Add( mElement );
		}
		
		// m_Data is still empty at this point, so every row is hidden and the max top is clamped
		// to the min top.
		RefreshElement();
	}
	
	void Reset() {
		m_Data.Clear();
		
		float fOne = 1.0f / 960.0f;
		m_PosObj.transform.position = new Vector3( m_ftLeft * fOne, m_ftTop * fOne, 0.0f );
		
		m_ftMinTop = m_ftTop * fOne;
		
		SendMessage("SetMinTop", m_ftMinTop, SendMessageOptions.DontRequireReceiver );
		
		m_ftDest_Y = m_ftTop * fOne;
		SendMessage("SetDest_Y", m_ftDest_Y, SendMessageOptions.DontRequireReceiver );
		
		// ResetForce is sent after both bounds are reset, and before the request, so that any
		// handler starts from the restored position.
		SendMessage("ResetForce", SendMessageOptions.DontRequireReceiver );
		
		Taxis_Theme();
	}
	
	private void Taxis_Theme()
	{
        CSAskCompetitionRanking csr = new CSAskCompetitionRanking();
        csr.uid = Singleton<PlayerHelper>.InStance().mUID;
        Singleton<UnityHttpHelper>.InStance().Post(csr, 5000, (Action<LitJson.JsonData>)(resp =>
        {
            int num = (int)resp["result"];
            int num2 = (int)resp["mineranking"];
            DebugLogManager.Log((object)("请求排行榜数据操作结果:" + num + " 个人排名:" + num2));
            // Only result code 2 is handled as success; any other code goes to GameData.ShowNotice
            // and the current (cleared) data stays.
            if (2 == num)
            {
                List<WeekTaxisWindow.TaxisData> list = new List<WeekTaxisWindow.TaxisData>();
                for (int index = 0; index < resp["ranking"].Count; ++index)
                {
                    WeekTaxisWindow.TaxisData taxisData = new WeekTaxisWindow.TaxisData();
                    taxisData.strUid = (string)resp["ranking"][index]["uid"];
                    taxisData.strName = (string)resp["ranking"][index]["name"];
                    taxisData.nScore = (int)resp["ranking"][index]["score"];
                    list.Add(taxisData);
                }
                // The list is delivered by message to Base's m_Theme_Taxis object, so it reaches
                // SetData only through a component on that object.
                Base.GetInit().m_Theme_Taxis.SendMessage("SetData", list, SendMessageOptions.DontRequireReceiver);
            }
            else
                GameData.ShowNotice(num);
        }));
	}
	
	private void SetData( List<WeekTaxisWindow.TaxisData> data ) {
		m_Data = data;	
		RefreshElement();
	}
	
	private void RefreshElement() {
		
		// Scroll range covers the rows past one page: with 20 entries and 8 per page, max top =
		// 570/960 + 130/960 × 12 = 2130/960 ≈ 2.22; with 5 entries the result is below min top and
		// is clamped.
		m_ftMaxTop = m_ftMinTop + m_ftVSpace * ( 1.0f / 960.0f ) * ( m_Data.Count - m_nElementNumPerPage );
		if ( m_ftMaxTop < m_ftMinTop ) {
			m_ftMaxTop = m_ftMinTop;
		}
		SendMessage("SetMaxTop", m_ftMaxTop, SendMessageOptions.DontRequireReceiver);
		
		// Rows past the data count are hidden, and entries past the 50 pooled rows are never
		// shown.
		for ( int i=0; i<m_ElementList.Count; i++ ) {
			if ( i >= m_Data.Count ) {
				m_ElementList[i].SetActive(false);
			}
			else {
				m_ElementList[i].SetActive(true);
				m_ElementList[i].SendMessage("SetTaxisData", m_Data[i], SendMessageOptions.DontRequireReceiver );
			}
		}
	}
}
