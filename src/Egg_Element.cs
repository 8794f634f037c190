/*
 * Drives one egg cell of the lottery. Reset covers the egg and clears its icons. SelectOne checks
 * the player's gems against the price stored by SetEggPrice and forwards m_nIndex to the egg
 * window's Egg_Click. SetEggResult uncovers the egg and shows the prize icon and text for the item
 * type.
 */
using UnityEngine;
using LitJson;

public class Egg_Element : MonoBehaviour 
{
	// static
	public int 					m_nIndex = 0;       // 每个蛋的编号
	public GameObject 			m_Cover_Obj;		// 封面
	public GameObject 			m_Label_Click;		// 点击抽奖

	public GameObject 			m_Icon_Material;    // 物品奖品
	public GameObject 			m_Icon_Attire;      // 衣服饰品
	public GameObject 			m_Icon_Money;       // 金币
	public GameObject 			m_Icon_Gem;         // 宝石
	public GameObject 			m_NumLabel;         // 文字

	// dynamic
	private int 				m_nEggPrice = 0;
	private GameObject 			m_GameData;			// 读取游戏数据
	/// <summary>
	/// Set after a click that goes through and cleared only by Reset, so each egg sends at most one
	/// draw per round.
	/// </summary>
	private bool 				m_bClick;			// 防止连点

	void Start()
	{
		m_Label_Click.GetComponent<UILabel> ().text = "点击抽奖";
	}

	void Reset()
	{
		if( null == (object)m_GameData )
		{
			m_GameData = GameObject.FindWithTag( "GameData" );
		}

		m_bClick = false;
		m_Cover_Obj.SetActive (true);
		
		m_Icon_Material.SetActive(false);
		m_Icon_Attire.SetActive(false);
		m_Icon_Money.SetActive(false);
		m_Icon_Gem.SetActive(false);
		
		m_NumLabel.GetComponent<UILabel> ().text = string.Empty;
	}

	// events for self

	void SelectOne()
	{
        if (m_bClick)
        {
            return;
        }

        GameObject objUI = GameObject.FindWithTag("UI");

        //宝石不足，则弹出提示框叫用户去充值
        if (Singleton<PlayerHelper>.InStance().GetGem() < m_nEggPrice)
        {
            // With too few gems, the gem pay tip opens and m_bClick stays false, so the egg can be
            // tried again.
            objUI.GetComponent<Base>().m_PayTipWindow.SetActive(true);
            objUI.GetComponent<Base>().m_PayTipWindow.SendMessage("Reset", EUI_Type.PayTip_Gem, SendMessageOptions.DontRequireReceiver);
        }
        else//否则，抽奖
        {
            m_Cover_Obj.SetActive(false);

            // The cover drops before the server answers; the prize appears when the window sends
            // SetEggResult back.
            objUI.GetComponent<Base>().m_Egg.SendMessage("Egg_Click", m_nIndex, SendMessageOptions.DontRequireReceiver);

            m_bClick = true;
        }
	}

	void SetEggPrice( int nPrice )
	{
		m_nEggPrice = nPrice;
	}

	void SetEggResult( ItemDesc item )
	{
		if (null == (object)m_GameData)
		{
            m_GameData = GameObject.FindWithTag("GameData");
		}
		
		// Every call hides the cover and all four icons first, so an item type outside the four
		// cases leaves the egg open with no icon and the label unchanged.
		m_Cover_Obj.SetActive(false);
		
		m_Icon_Material.SetActive(false);
		m_Icon_Attire.SetActive(false);
		m_Icon_Money.SetActive(false);
		m_Icon_Gem.SetActive(false);

		EGameItemType eType = (EGameItemType)item.type;
		switch( eType )
		{
		// Money and gem prizes print the amount from GetHLex.
		case EGameItemType.EITEM_TYPE_MONEY:
			{
				m_Icon_Money.SetActive(true);
				m_NumLabel.GetComponent<UILabel>().text = string.Format("金币*{0}",item.GetHLex());	
			}
			break;
		case EGameItemType.EITEM_TYPE_GEM:
			{
				m_Icon_Gem.SetActive(true);
				m_NumLabel.GetComponent<UILabel>().text = string.Format("宝石*{0}",item.GetHLex());	
			}
			break;
		case EGameItemType.EITEM_TYPE_ATTIRE:
			{
				if( null == (object)m_GameData )
				{
					m_GameData = GameObject.FindWithTag( "GameData" );
				}
				
				UIAtlas atlas = null;
				string name = string.Empty;
				// For attire, GetHLex gives the ID used for both the atlas lookup and the
				// AttireTle name, and GetLLex gives the count; with no table entry, the label
				// keeps its previous text.
				m_GameData.GetComponent<GameData>().GetClothingAtlas(item.GetHLex(),out atlas,out name );
				
				m_Icon_Attire.SetActive(true);
				m_Icon_Attire.GetComponent<UISprite>().atlas = atlas;
				m_Icon_Attire.GetComponent<UISprite>().spriteName = name;

				AttireTle tle = Singleton<AttireTleHelper>.InStance().FindAttireTle(item.GetHLex());
				if( tle != null )
					m_NumLabel.GetComponent<UILabel>().text = string.Format("{0}*{1}",tle.strName,item.GetLLex());
			}
			break;
		case EGameItemType.EITEM_TYPE_MATERIAL:
			{
                if (null == (object)m_GameData)
				{
                    m_GameData = GameObject.FindWithTag("GameData");
				}
                m_Icon_Material.SetActive(true);
                m_Icon_Material.GetComponent<UISprite>().atlas = GameData.GetInit().GetMaterialAtlas(); 
                // Material sprites are named by ID, so ID 12 gives "material-12".
                m_Icon_Material.GetComponent<UISprite>().spriteName = string.Format("material-{0}",item.GetHLex());

                MaterialTle tle = Singleton<MaterialTleHelper>.InStance().FindMaterialTle(item.GetHLex());
                if (tle != null)
                    m_NumLabel.GetComponent<UILabel>().text = string.Format("{0}*{1}", tle.strName,item.GetLLex());
			}
			break;
		default:break;
		}
	}
}
