/*
 * Fills one counter slot with a clothing item's icon and name, and on click swaps the counter and
 * shop views for the clothing list. The slot index travels with the click so the list knows which
 * slot is being changed.
 */
using UnityEngine;
using LitJson;

public class Counter_Element : MonoBehaviour
{
	public int m_nIndex = 0;	//栏位索引
	public GameObject m_Label_Tip;
	public GameObject m_Label_Name;
	public GameObject m_Icon_Obj;

	/// <summary>
	/// Looked up by the "GameData" tag on the first SetData call and cached after that; it stays
	/// null until then.
	/// </summary>
	GameObject m_GameData;

	// Use this for initialization
	void Start()
	{
		m_Label_Tip.GetComponent<UILabel>().text = "点击更换";
	}

	void SetData( ItemDesc item )
	{
		if( null == m_GameData )
		{
			m_GameData = GameObject.FindWithTag("GameData");
		}
		UIAtlas atlas = null;
		string strIcon = string.Empty;
		m_GameData.GetComponent<GameData>().GetClothingAtlas( item.GetHLex(),out atlas,out strIcon );
		m_Icon_Obj.GetComponent<UISprite>().atlas = atlas;
		m_Icon_Obj.GetComponent<UISprite>().spriteName = strIcon;

		AttireTle att = Singleton<AttireTleHelper>.InStance().FindAttireTle( item.GetHLex() );
		if( att != null )
		{
			m_Label_Name.GetComponent<UILabel>().text = att.strName;
		}
		else
		{
			m_Label_Name.GetComponent<UILabel>().text = string.Empty;
		}
	}

	void OnClick()
	{
		Base base0 = Base.GetInit();
		base0.m_Counter.SetActive( false );
		base0.m_AinShop.SetActive( false );
		base0.m_AinShop_Scene.SetActive( false );
		base0.m_ClothingList.SetActive( true );
		// SendMessage runs synchronously, so the list gets the slot index before the Reset below
		// rebuilds it.
		base0.m_ClothingList.SendMessage( "SetCounterIndex",m_nIndex,SendMessageOptions.DontRequireReceiver );
		base0.m_ClothingList.SendMessage( "Reset",AttireTle.EAvtPart.AVTMAX,SendMessageOptions.DontRequireReceiver );
		base0.m_Cover_ToAinShop.SendMessage( "Cover_Next",SendMessageOptions.DontRequireReceiver );
	}
}
