/*
 * Builds and refreshes the daily activity list. Start creates 20 rows stacked downward under
 * m_PosObj. RefreshElement runs at the end of Start and on every enable. It filters
 * EnlivenHelper's options, sends scroll limits to sibling components, sets the progress bar and
 * label, and gives each row its data. PrizeView opens the reward window for a chosen id.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class ActiveWindow : MonoBehaviour {

	public GameObject m_Label_Progress	= null;
	public GameObject m_Label_Tip_0		= null;
	public GameObject m_Label_30		= null;
	public GameObject m_Label_60		= null;
	public GameObject m_Label_100		= null;

	public UISprite m_Progress_FG = null;

	public GameObject m_Element_Prefab	= null;	
	public GameObject m_PosObj			= null;		

	/// <summary>
	/// These layout values are multiplied by 0.001041667 before they are used as positions.
	/// </summary>
	private float	m_ftLeft			= -470f;
	private float	m_ftTop				= 150f;
	private float	m_ftVSpace			= 220f;

	private int		m_nElementNum		= 20;
	private int		m_nElementNumPerPage= 2;

	private float	m_ftMinTop			= 0;
	private float	m_ftMaxTop			= 0;
	
	private float	m_ftDest_Y			= 0;

	private List<GameObject> m_ElementList = new List<GameObject>();

	// Use this for initialization
	void Start () {

		m_Label_Tip_0.GetComponent< UILabel >().text = "每日获得的活跃度可领取相应奖励！（活跃度将在每日凌晨重置）";
		m_Label_30.GetComponent< UILabel >().text = "30活跃度";
		m_Label_60.GetComponent< UILabel >().text = "60活跃度";
		m_Label_100.GetComponent< UILabel >().text = "100活跃度";

		// For example, the spacing of 220 becomes about 0.229 and the top of 150 becomes 0.15625.
		float ftLeft	= m_ftLeft * 0.001041667f;
		float ftTop		= m_ftTop * 0.001041667f;
		float ftVSpace	= m_ftVSpace * 0.001041667f;
		
		m_PosObj.transform.position = new Vector3( m_ftLeft * 0.001041667f, m_ftTop * 0.001041667f, 0f );

		m_ftMinTop = m_ftTop * 0.001041667f;
		// The scroll limits and target y go by message to other components on this object, and no
		// receiver is required.
		SendMessage( "SetMinTop", m_ftMinTop, SendMessageOptions.DontRequireReceiver );		
		m_ftDest_Y = m_ftTop * 0.001041667f;
		SendMessage( "SetDest_Y", m_ftDest_Y, SendMessageOptions.DontRequireReceiver );

		for( int nIndex = 0; nIndex < m_nElementNum; ++ nIndex )
		{
			GameObject go = ( GameObject )GameObject.Instantiate( m_Element_Prefab, new Vector3( ftLeft, ftTop, 0f ), Quaternion.identity );
			go.transform.parent = m_PosObj.transform;

			go.SendMessage( "SetIndex", nIndex + 1, SendMessageOptions.DontRequireReceiver );

			// Each row sits one spacing below the one before, so row 3 starts at 0.15625 - 2 *
			// 0.229, about -0.302.
			ftTop -= ftVSpace;

			m_ElementList.Add( go );
		}

		RefreshElement();

	}

	/// <summary>
	/// The first OnEnable runs before Start, when no rows exist yet, so Start refreshes again after
	/// it creates them.
	/// </summary>
	void OnEnable()
	{
		RefreshElement();

		StatAgent.EntryScene("Huoyuedu");
	}

	void RefreshElement()
	{
		List< EnliveOptions > OptionsList = new List< EnliveOptions >();
		for( int nIndex = 0; nIndex < EnlivenHelper.InStance().mEnliveOptions.Length; ++ nIndex )
		{
			if( EnlivenHelper.InStance().mEnliveOptions[ nIndex ] != null )
			{

				// Null slots and options with indx 2, 5, 6 or 10 are left out of the list.
				if( EnlivenHelper.InStance().mEnliveOptions[ nIndex ].indx == 2 ||
					EnlivenHelper.InStance().mEnliveOptions[ nIndex ].indx == 5 ||
					EnlivenHelper.InStance().mEnliveOptions[ nIndex ].indx == 6 ||
					EnlivenHelper.InStance().mEnliveOptions[ nIndex ].indx == 10)
						continue;

				OptionsList.Add( EnlivenHelper.InStance().mEnliveOptions[ nIndex ] );
			}
		}

		// The scroll range covers the rows beyond the two visible ones. Eight options give 0.15625
		// + 0.229 * 6, about 1.53. Two or fewer options clamp to the minimum.
		m_ftMaxTop = m_ftMinTop + m_ftVSpace * 0.001041667f * ( OptionsList.Count - m_nElementNumPerPage );

		if( m_ftMaxTop < m_ftMinTop )
		{
			m_ftMaxTop = m_ftMinTop;
		}

		SendMessage( "SetMaxTop", m_ftMaxTop, SendMessageOptions.DontRequireReceiver );

		// The bar is capped at 120 points, so a value of 60 gives a width of 265 out of 530. The
		// label below shows the uncapped value.
		int nMaxActivityValue = 120;
		int nValue = EnlivenHelper.InStance().mEnlivenValue;
		if (nValue > nMaxActivityValue)
						nValue = nMaxActivityValue;
		m_Progress_FG.width = (int)((nValue / (float)nMaxActivityValue) * 530f);

		m_Label_Progress.GetComponent< UILabel >().text = string.Format( "当前活跃度：{0}/{1}" , EnlivenHelper.InStance().mEnlivenValue , 120 );

		// Only the first 20 options get a row, and rows without an option are hidden.
		for( int nIndex = 0; nIndex < m_ElementList.Count; ++ nIndex )
		{
			if( nIndex >= OptionsList.Count )
			{
				m_ElementList[ nIndex ].SetActive( false );
			}
			else
			{
				m_ElementList[ nIndex ].SetActive( true );
				m_ElementList[ nIndex ].SendMessage( "SetData", OptionsList[ nIndex ], SendMessageOptions.DontRequireReceiver );
			}
		}
	}
	
	void PrizeView( int nProgress )
	{
		// -1 is the default of the opener button, so a button left unset opens nothing.
		if( nProgress == -1 ) { return; }
        GameObject _base = GameObject.FindWithTag("UI");
        _base.GetComponent<Base>().m_ActivePrizeWindow.SetActive(true);
        _base.GetComponent<Base>().m_ActivePrizeWindow.SendMessage("Reset", nProgress, SendMessageOptions.DontRequireReceiver);
	}

	void OnDisable() {

		StatAgent.QuitScene("Huoyuedu");

	}

}
