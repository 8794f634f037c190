/*
 * On click, switches the clothing screen to this button's state, then loads its part's item list,
 * then clears asset bundles through ClothingResManager.
 */
using UnityEngine;

public class ChangeClothingStateChange : MonoBehaviour 
{
	public int m_nState;
	public AttireTle.EAvtPart m_Part;

	void OnClick()
	{
		GameObject UI = GameObject.FindWithTag("UI");
		UI.GetComponent<Base>().m_ChangeClothing.SendMessage( "SetState", m_nState, SendMessageOptions.RequireReceiver );
		UI.GetComponent<Base>().m_ChangeClothing.SendMessage( "SetPart", m_Part, SendMessageOptions.RequireReceiver );
		ClothingResManager.GetInit().ClearAllAssetBundle( false );
	}
}
