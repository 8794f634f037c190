/*
 * One attire slot in the exchange detail. SetAttireID shows the item's icon, name and level
 * marker, and a click opens the try-on window dressed in that single item plus the player's own
 * eyes, mouth and tattoo.
 */
using UnityEngine;
using System.Collections.Generic;

public class ExchangeDetail_Element : MonoBehaviour {

	//-------------------------------------------------

	private int m_nID;
	
	//-------------------------------------------------

	public GameObject m_IconObj;
	public GameObject m_NameLabel;
	
	public List<GameObject> m_Lv_List = new List<GameObject>();
	
	//-------------------------------------------------

	private void SetAttireID(int nID)
	{
		// Kept for OnClick, where 0 means no item has been set.
		m_nID = nID;
		
		GameObject obj = GameObject.FindWithTag("GameData");		
		UIAtlas theAtlas = null;
		string  spriteName = string.Empty;
		obj.GetComponent<GameData>().GetClothingAtlas(nID, out theAtlas, out spriteName);
		
		m_IconObj.GetComponent<UISprite>().atlas = theAtlas;
		m_IconObj.GetComponent<UISprite>().spriteName = spriteName;
		
		AttireTle data = AttireTleHelper.InStance().FindAttireTle(nID);
		if(data != null)
		{
			m_NameLabel.GetComponent<UILabel>().text = data.strName;
			
			// Only the marker at index nLv - 1 is active, so level 3 lights the third marker and a
			// level outside the list hides them all. If the attire record is missing, the name and
			// markers keep their previous values.
			for(int i=0; i<m_Lv_List.Count; i++)
			{
				if(i + 1 == data.nLv)
				{
					m_Lv_List[i].SetActive(true);
				}
				else
				{
					m_Lv_List[i].SetActive(false);
				}
			}
		}
	}
	
	//-------------------------------------------------

	private void OnClick()
	{
		if(m_nID == 0)
		{
			return;
		}

		GameObject UI = GameObject.FindWithTag("UI");
		
		List<int> attire = new List<int>();
		attire.Add(m_nID);
		AvtData AvtAllInOne = GameData.ConvertToAvtDataFromArray(attire);
		AvtAllInOne.nEye_ID = PlayerHelper.InStance().mEyes;
		AvtAllInOne.nMouth_ID = PlayerHelper.InStance().mMouth;
		AvtAllInOne.nTattoo_ID = PlayerHelper.InStance().mAdorn;
		
	    // The try-on window is activated first, then receives HideAll, Reset with the built avatar
	    // and SetAttireID, in that order.
	    UI.GetComponent<Base>().m_TryOnWindow.SetActive(true);		
	    UI.GetComponent<Base>().m_TryOnWindow.SendMessage("HideAll", SendMessageOptions.DontRequireReceiver);
		UI.GetComponent<Base>().m_TryOnWindow.SendMessage("Reset", AvtAllInOne, SendMessageOptions.DontRequireReceiver);		
		UI.GetComponent<Base>().m_TryOnWindow.SendMessage("SetAttireID", m_nID, SendMessageOptions.DontRequireReceiver);
	}
	
	//-------------------------------------------------
}
