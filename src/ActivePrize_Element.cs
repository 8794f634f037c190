/*
 * Shows one prize item. SetData hides all four icons and clears the label. It then shows the icon
 * for the item type and writes the amount from GetHLex. For materials it writes the name looked up
 * by GetHLex and the count from GetLLex.
 */
using UnityEngine;

public class ActivePrize_Element : MonoBehaviour {

	public GameObject m_Icon_Gold		= null;
		
	public GameObject m_Icon_Gem		= null;	
	public GameObject m_Icon_Power		= null;
	public GameObject m_Icon_Material	= null;
	
	public GameObject m_Label_Text		= null;

	void SetData( ItemDesc item )
	{
		m_Icon_Gold.SetActive( false );
		m_Icon_Gem.SetActive( false );
		m_Icon_Material.SetActive( false );
		m_Icon_Power.SetActive( false );
		m_Label_Text.GetComponent< UILabel >().text = string.Empty;

		string strPrize = string.Empty;
		// A type not listed here leaves every icon hidden and the label empty.
		switch ( ( EGameItemType )item.type )
		{
		case EGameItemType.EITEM_TYPE_MONEY:
		{
			strPrize = string.Format( "{0} 金币" , item.GetHLex() );
			m_Icon_Gold.SetActive( true );
		}
		break;
		case EGameItemType.EITEM_TYPE_GEM:
		{
			strPrize = string.Format( "{0} 宝石" , item.GetHLex() );
			m_Icon_Gem.SetActive( true );
		}
		break;
		case EGameItemType.EITEM_TYPE_MATERIAL:
		{
			MaterialTle tle = MaterialTleHelper.InStance().FindMaterialTle( item.GetHLex() );
			// With no table entry the material icon still shows, but the text stays empty.
			if( tle != null )
			{
				strPrize = string.Format( "{0} {1} 个" , tle.strName , item.GetLLex() );
			}
			m_Icon_Material.SetActive( true );

			m_Icon_Material.GetComponent< UISprite >().atlas = GameData.GetInit().GetMaterialAtlas();
			// The sprite name follows the material id, so id 5 gives material-5.
			m_Icon_Material.GetComponent< UISprite >().spriteName = string.Format("material-{0}",item.GetHLex());
		}
		break;
		case EGameItemType.EITEM_TYPE_POWER:
		{
			strPrize = string.Format( "{0} 体力" , item.GetHLex() );
			m_Icon_Power.SetActive( true );
		}
		break;
		}
		
		m_Label_Text.GetComponent< UILabel >().text = strPrize;
	}




}
