/*
 * Lists shop refit options in a scrolling column. Start creates 20 rows under m_PosObj, sends the
 * scroll bounds, and then calls Reset. Reset rebuilds the list from the ShopHelper floor and
 * carpet tables, skipping the ones in use, and updates the scroll limit and row visibility. Close
 * hides this window and reopens the shop views.
 */
using UnityEngine;
using System.Collections.Generic;

/*
 * 手机店铺装修
 * */
public class ShopRefitWindow : MonoBehaviour {

	//The Label of Title
	public GameObject m_Title_Label;
	public GameObject m_Element_Prefab;
	public GameObject m_PosObj;
	
	private float m_ftMinTop;
	private float m_ftMaxTop;
	private float m_ftDest_Y;
	
	private float m_ftLeft = -500;
	private float m_ftTop = 696;
	private float m_ftVSpace = 228;
	
	/// <summary>
	/// Pool size caps the number of rows shown; 6 is the count that fits on one page when computing
	/// the scroll limit.
	/// </summary>
	private int m_nElementNum = 20;
	private int m_nElementNumPerPage = 6;
	
	private List<ShopRefit> m_RefitData = new List<ShopRefit>();
	private List<GameObject>	m_ElementList = new List<GameObject>();
	
	// Use this for initialization
	void Start () {		
		
		m_Title_Label.GetComponent<UILabel>().text = "商店改装";
		
		float fOne = 1.0f / 960.0f;
		float fLeft = m_ftLeft * fOne;
		float fTop = m_ftTop * fOne;
		float fVSpace = m_ftVSpace * fOne;
		// Units are on a 960 scale, so a top of 696 becomes 0.725 and a row spacing of 228 becomes
		// 0.2375.
		m_PosObj.transform.position = new Vector3( m_ftLeft * fOne, m_ftTop * fOne, 0.0f );
		
		m_ftMinTop = m_ftTop * fOne;
		
		SendMessage("SetMinTop", m_ftMinTop, SendMessageOptions.DontRequireReceiver );
		
		m_ftDest_Y = m_ftTop * fOne;
		SendMessage("SetDest_Y", m_ftDest_Y, SendMessageOptions.DontRequireReceiver );
		
		for ( int i=0; i<m_nElementNum; i++ ) {
			GameObject mElement = (GameObject)GameObject.Instantiate( m_Element_Prefab, new Vector3( fLeft, fTop, 0f ), Quaternion.identity );
			mElement.transform.parent = m_PosObj.transform;
			
			fTop -= fVSpace;
			
			m_ElementList.Add( mElement );
		}
		
		// Reset runs only after the pool exists, because it reads m_ElementList.
		Reset();
	}
	
	private void Reset() {
		m_RefitData.Clear();
		
		// Keys are copied into a list so they can be walked by index; the floor in use is skipped,
		// so only alternatives are listed.
		List<int> keys = new List<int>( Singleton<ShopHelper>.InStance().mShopBeautyFloorTles.Keys );
		for ( int i=0; i<keys.Count; i++ ) {
			if ( Singleton<ShopHelper>.InStance().mFloorID == keys[i] ) {
				continue;
			}
			ShopRefit mRefit = new ShopRefit();
			mRefit.nFloorID = keys[i];
			// A floor entry carries carpet id 0 and a carpet entry carries floor id 0; this zero
			// in the other field marks the kind of entry.
			mRefit.nCarpetID = 0;
			mRefit.refitInfo = Singleton<ShopHelper>.InStance().mShopBeautyFloorTles[keys[i]];
			
			m_RefitData.Add( mRefit );
		}
		
		keys = new List<int>( Singleton<ShopHelper>.InStance().mShopBeautyCarpetTles.Keys );
		for ( int i=0; i<keys.Count; i++ ) {
			if ( Singleton<ShopHelper>.InStance().mCarpetID == keys[i] ) {
				continue;
			}
			ShopRefit mRefit = new ShopRefit();
			mRefit.nFloorID = 0;
			mRefit.nCarpetID = keys[i];
			mRefit.refitInfo = Singleton<ShopHelper>.InStance().mShopBeautyCarpetTles[ keys[i] ];
			
			m_RefitData.Add( mRefit );
		}
		
		// With 10 entries and 6 per page, max top = 696/960 + 228/960 × 4 = 1608/960 = 1.675; with
		// 6 or fewer entries it clamps to min top.
		m_ftMaxTop = m_ftMinTop + m_ftVSpace * ( 1.0f / 960.0f ) * ( m_RefitData.Count - m_nElementNumPerPage );
		if ( m_ftMaxTop < m_ftMinTop ) {
			m_ftMaxTop = m_ftMinTop;
		}
		SendMessage("SetMaxTop", m_ftMaxTop, SendMessageOptions.DontRequireReceiver);
		
		// Rows past the data count are hidden, and entries past the 20 pooled rows are not shown.
		for ( int i=0; i<m_ElementList.Count; i++ ) {
			if ( i >= m_RefitData.Count ) {
				m_ElementList[i].SetActive(false);
			}
			else {
				m_ElementList[i].SetActive( true );
				m_ElementList[i].SendMessage( "SetRefitData", m_RefitData[i], SendMessageOptions.DontRequireReceiver );
			}
		}
	}

    /// <summary>
    /// Hides this window, then activates and resets both shop objects.
    /// </summary>
    private void Close()
    {
        GameObject s1 = GameObject.FindWithTag("UI");
        s1.GetComponent<Base>().m_ShopRefitWindow.SetActive(false);
        s1.GetComponent<Base>().m_AinShop.SetActive(true);
        s1.GetComponent<Base>().m_AinShop.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);
        s1.GetComponent<Base>().m_AinShop_Scene.SetActive(true);
        s1.GetComponent<Base>().m_AinShop_Scene.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);
    }
}
