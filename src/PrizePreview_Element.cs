/*
 * One prize row in the preview. SetData hides every icon, level marker and ownership marker, then
 * turns on only those that match the item type, taking names and icons from the material and
 * attire tables. Only attire items enable the try-on collider. TryOn, reached through SelectOne,
 * dresses the player's face over that single attire item in the try-on window. SetIndex sets the
 * score label from the row's position.
 */
using System.Collections.Generic;
using UnityEngine;

public class PrizePreview_Element : MonoBehaviour
{
	public    GameObject         m_HasGet_Obj;
	public    GameObject         m_NoGet_Obj;
	public    GameObject         m_Icon_Gold;
	public    GameObject         m_Icon_Gem;
	public    GameObject         m_Icon_Material;
	public    GameObject         m_Icon_Attire;
	public    GameObject         m_Label_Name;
	public    GameObject         m_Label_Score;
	public    GameObject         m_Button_TryOn;
	
	public    List<GameObject>   m_Lv_List=new List<GameObject>();
	
	/// <summary>
	/// Kept so that TryOn can check the type and ID of the last item set.
	/// </summary>
	private   ItemDesc           m_Data=new ItemDesc();
	
	private void SetData(ItemDesc data)
	{
		m_Data=data;

		m_Icon_Gold.SetActive(false);
		m_Icon_Gem.SetActive(false);
		m_Icon_Material.SetActive(false);
		m_Icon_Attire.SetActive(false);
		m_HasGet_Obj.SetActive(false);
		m_NoGet_Obj.SetActive(false);

		for(int i=0;i<m_Lv_List.Count;i++)
		{
			m_Lv_List[i].SetActive(false);
		}
		// The collider is off by default; only the attire case turns it back on.
		m_Button_TryOn.GetComponent<BoxCollider>().enabled=false;
		string strInfo=string.Empty;
		switch((EGameItemType)m_Data.type)
		{
		case EGameItemType.EITEM_TYPE_MONEY:
			strInfo="金币";
			m_Icon_Gold.SetActive(true);
			break;
		case EGameItemType.EITEM_TYPE_GEM:
			strInfo="宝石";
			m_Icon_Gem.SetActive(true);
			break;
		case EGameItemType.EITEM_TYPE_MATERIAL:
			MaterialTle materialTle=Singleton<MaterialTleHelper>.InStance().FindMaterialTle(m_Data.param);
			// A missing material entry leaves the name empty, but the icon is still shown.
			if(null!=materialTle)
			{
				strInfo=materialTle.strName;
			}
			m_Icon_Material.SetActive(true);
			m_Icon_Material.GetComponent<UISprite>().atlas=GameData.GetInit().GetMaterialAtlas();
			// Sprite names follow material-<id>, for example material-12 for ID 12.
			m_Icon_Material.GetComponent<UISprite>().spriteName=string.Format("material-{0}",m_Data.param);
			break;
		case EGameItemType.EITEM_TYPE_ATTIRE:
			AttireTle attireTle=Singleton<AttireTleHelper>.InStance().FindAttireTle(m_Data.param);
			if(null!=attireTle)
			{
				strInfo=attireTle.strName;
				// Only the marker at index nLv-1 is turned on: nLv 1 lights the first, and a level
				// outside 1..Count lights none.
				for(int i=0;i<m_Lv_List.Count;i++)
				{
					if(i+1==attireTle.nLv)
					{
						m_Lv_List[i].SetActive(true);
					}
					else
					{
						m_Lv_List[i].SetActive(false);
					}
				}
			}
			GameObject gameData=GameObject.FindWithTag("GameData");
			UIAtlas pkAtlas=null;
			string strSpriteName=string.Empty;
			gameData.GetComponent<GameData>().GetClothingAtlas(m_Data.param,out pkAtlas,out strSpriteName);
			m_Icon_Attire.SetActive(true);
			m_Icon_Attire.GetComponent<UISprite>().atlas=pkAtlas;
			m_Icon_Attire.GetComponent<UISprite>().spriteName=strSpriteName;
			m_Button_TryOn.GetComponent<BoxCollider>().enabled=true;

			AttireInst attireInst=Singleton<AttrireDepotHelper>.InStance().FindAttireInstByID(m_Data.param);
			// With no inventory entry, neither marker shows. nActiveFlag 0 shows the not-obtained
			// marker, and any other value shows the obtained one.
			if(null!=attireInst)
			{
				if(0==attireInst.nActiveFlag)
				{
					m_NoGet_Obj.SetActive(true);
				}
				else
				{
					m_HasGet_Obj.SetActive(true);
				}
			}
			break;
		default:
			break;
		}
		// Deactivating and reactivating the button runs its disable and enable handling again
		// after the collider state has changed.
		m_Button_TryOn.SetActive(false);
		m_Button_TryOn.SetActive(true);
		m_Label_Name.GetComponent<UILabel>().text=strInfo;
	}
	
	private void SelectOne ()
	{
		TryOn();
	}
	
	private void TryOn ()
	{
		// Items that are not attire cannot be tried on.
		if(((int)EGameItemType.EITEM_TYPE_ATTIRE)!=(int)m_Data.type)
		{
			return;
		}
		
		GameObject ui=GameObject.FindWithTag("UI");
		List<int> attireList=new List<int>();		 
		attireList.Add(m_Data.param);
		// The avatar is built from this one attire ID; the player's eyes, mouth and mAdorn are
		// then copied onto it.
		AvtData avt=GameData.ConvertToAvtDataFromArray(attireList);
		avt.nEye_ID=Singleton<PlayerHelper>.InStance().mEyes;
		avt.nMouth_ID=Singleton<PlayerHelper>.InStance().mMouth;
		avt.nTattoo_ID=Singleton<PlayerHelper>.InStance().mAdorn;

		ui.GetComponent<Base>().m_TryOnWindow.SetActive(true);
		ui.GetComponent<Base>().m_TryOnWindow.SendMessage("HideAll",SendMessageOptions.DontRequireReceiver);
		ui.GetComponent<Base>().m_TryOnWindow.SendMessage("Reset",avt,SendMessageOptions.DontRequireReceiver);
		ui.GetComponent<Base>().m_TryOnWindow.SendMessage("SetAttireID",m_Data.param,SendMessageOptions.DontRequireReceiver);
	}
	
	private void SetIndex(int nIndex)
	{
		// Only indexes 0 to 2 have a fixed score threshold; other rows get an empty score label.
		switch(nIndex)
		{
		case 0:
			m_Label_Score.GetComponent<UILabel>().text="20300分";
			break;
		case 1:
			m_Label_Score.GetComponent<UILabel>().text="30001分";
			break;
		case 2:
			m_Label_Score.GetComponent<UILabel>().text="40001分";
			break;
		default:
			m_Label_Score.GetComponent<UILabel>().text=string.Empty;
			break;
		}
	}
}
