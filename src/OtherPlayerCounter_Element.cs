/*
 * Displays one item of another player's counter: its icon, whose atlas and sprite come from the
 * GameData object's clothing lookup by item id, and its price.
 */
using UnityEngine;

public class OtherPlayerCounter_Element : MonoBehaviour {
	
	public GameObject m_Icon_Obj;
	public GameObject m_Price_Obj;

	void SetData(CheckWindow.AttireInfo info)
	{
		GameObject gameData = GameObject.FindWithTag("GameData");
		
		UIAtlas atlas = null;
		string strSpriteName = string.Empty;
		gameData.GetComponent<GameData>().GetClothingAtlas(info.nID, out atlas, out strSpriteName);
		
		m_Icon_Obj.GetComponent<UISprite>().atlas = atlas;
		m_Icon_Obj.GetComponent<UISprite>().spriteName = strSpriteName;
		
		m_Price_Obj.GetComponent<UILabel>().text = string.Format("{0}宝石", info.nPrice);
	}
}
