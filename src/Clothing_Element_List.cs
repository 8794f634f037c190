/*
 * Fills one ClothingList row with icon, name, owned count, price and sale-reward progress. When
 * the row is selected, it passes its item to ClothingList.SelectOne.
 */
using UnityEngine;

public class Clothing_Element_List : MonoBehaviour
{

	public GameObject m_IconObj;
	public GameObject m_NameObj;
	public GameObject m_NumObj;
	public GameObject m_PriceObj;

	public GameObject m_SalePrize_Label;


	private AttireTle m_Data = new AttireTle();

	void SetClothingData(AttireTle data)
	{
		m_Data = data;

		// This depot record supplies both the owned count and the reward progress below.
		AttireInst attireInst = AttrireDepotHelper.InStance().FindAttireInstByID(m_Data.nItemID);

		// 设置icon
		GameObject gameData = GameObject.FindWithTag("GameData");
		UIAtlas atlas = null;
		string spriteName = string.Empty;
		gameData.GetComponent<GameData>().GetClothingAtlas(m_Data.nItemID, out atlas, out spriteName);
		m_IconObj.GetComponent<UISprite>().atlas = atlas;
		m_IconObj.GetComponent<UISprite>().spriteName = spriteName;

		// 设置名称
		m_NameObj.GetComponent<UILabel>().text = m_Data.strName;

		// 设置拥有数量
		m_NumObj.GetComponent<UILabel>().text = string.Format("数量:{0}", attireInst.nNum);

		// 售价
		m_PriceObj.GetComponent<UILabel>().text = string.Format("{0}G", m_Data.nPrice);

		// 设置销售奖励
		string strSaleAchieveType = "销售奖励:";

		// For the three reward types the text gives the amount, then the progress while nPrize is
		// 0, or the claimed text otherwise. A money reward of 100 with 3 of 10 sold reads
		// 销售奖励:100金币,完成度:3/10. Other types replace the whole text.
		switch ((EAttireAchieveRw)m_Data.nAchieveRwType)
		{
			case EAttireAchieveRw.EAAR_TYPE_MONEY:
				strSaleAchieveType += string.Format("{0}金币,", m_Data.nAchieveRwNum);
				if (0 == attireInst.nPrize)
				{
					strSaleAchieveType += string.Format("完成度:{0}/{1}", attireInst.nHasSaledNum, m_Data.nAchieve);
				}
				else
				{
					strSaleAchieveType += string.Format("已领取");
				}
				break;
			case EAttireAchieveRw.EAAR_TYPE_GEM:
				strSaleAchieveType += string.Format("{0}宝石,", m_Data.nAchieveRwNum);
				if (0 == attireInst.nPrize)
				{
					strSaleAchieveType += string.Format("完成度:{0}/{1}", attireInst.nHasSaledNum, m_Data.nAchieve);
				}
				else
				{
					strSaleAchieveType += string.Format("已领取");
				}
				break;
			case EAttireAchieveRw.EAAR_TYPE_POWERMAX:
				strSaleAchieveType += string.Format("体力上限+{0},", m_Data.nAchieveRwNum);
				if (0 == attireInst.nPrize)
				{
					strSaleAchieveType += string.Format("完成度:{0}/{1}", attireInst.nHasSaledNum, m_Data.nAchieve);
				}
				else
				{
					strSaleAchieveType += string.Format("已领取");
				}
				break;
			default:
				strSaleAchieveType = "销售奖励:无";
				break;
		}

		m_SalePrize_Label.GetComponent<UILabel>().text = strSaleAchieveType;
	}

	void SelectOne()
	{
		GameObject ui = GameObject.FindWithTag("UI");
		ui.GetComponent<Base>().m_ClothingList.SendMessage("SelectOne", m_Data, SendMessageOptions.DontRequireReceiver);
	}
}
