/*
 * Fills one quick-buy offer cell from its fixed index when QuickBuyWindow.Reset sends SetElement.
 * Both labels and both currency icons are cleared first, so each index shows only its own text and
 * exactly one icon. An index outside 0–8 leaves the cell blank with no icon.
 */
using UnityEngine;

public class QuickBuy_Element : MonoBehaviour 
{

	public int m_nIndex;

	public GameObject m_InfoLabel;
	public GameObject m_PriceLabel;
	public GameObject m_Gem_Obj;
	public GameObject m_RMB_Obj;

	void SetElement()
	{

		m_InfoLabel.GetComponent<UILabel>().text = string.Empty;
		m_PriceLabel.GetComponent<UILabel>().text = string.Empty;
		
		m_Gem_Obj.SetActive(false);
		m_RMB_Obj.SetActive(false);

		// Gold (0–2) and power (6–8) offers show the gem icon and the gem prices that
		// QuickBuyWindow.Buy charges, e.g. 50 for index 1. Gem packs (3–5) show the RMB icon
		// instead.
		switch(m_nIndex)
		{
		case 0:	// 购买金币
			
			m_InfoLabel.GetComponent<UILabel>().text = "金币+3200";
			m_PriceLabel.GetComponent<UILabel>().text = "10";

			m_Gem_Obj.SetActive(true);

			break;
		case 1:
			
			m_InfoLabel.GetComponent<UILabel>().text = "金币+16000";
			m_PriceLabel.GetComponent<UILabel>().text = "50";
			
			m_Gem_Obj.SetActive(true);

			break;
		case 2:
			
			m_InfoLabel.GetComponent<UILabel>().text = "金币+33500";
			m_PriceLabel.GetComponent<UILabel>().text = "100";
			
			m_Gem_Obj.SetActive(true);

			break;
		case 3:	// 购买宝石
			
			m_InfoLabel.GetComponent<UILabel>().text = "宝石+10";
			m_PriceLabel.GetComponent<UILabel>().text = "1";
			
			m_RMB_Obj.SetActive(true);
			
			break;
		case 4:
			
			m_InfoLabel.GetComponent<UILabel>().text = "宝石+50";
			m_PriceLabel.GetComponent<UILabel>().text = "5";
			
			m_RMB_Obj.SetActive(true);
			
			break;
		case 5:
			
			m_InfoLabel.GetComponent<UILabel>().text = "宝石+110";
			m_PriceLabel.GetComponent<UILabel>().text = "10";
			
			m_RMB_Obj.SetActive(true);
			
			break;
		case 6:	// 购买体力
			
			m_InfoLabel.GetComponent<UILabel>().text = "体力+10";
			m_PriceLabel.GetComponent<UILabel>().text = "1";
			
			m_Gem_Obj.SetActive(true);
			
			break;
		case 7:
			
			m_InfoLabel.GetComponent<UILabel>().text = "体力+20";
			m_PriceLabel.GetComponent<UILabel>().text = "2";
			
			m_Gem_Obj.SetActive(true);
			
			break;
		case 8:
			
			m_InfoLabel.GetComponent<UILabel>().text = "体力+30";
			m_PriceLabel.GetComponent<UILabel>().text = "3";
			
			m_Gem_Obj.SetActive(true);
			
			break;
		default:
			
			break;
		}

	}
	
}
