/*
 * One suit achievement card. SetData shows the suit's name, its reward by item type and its
 * progress as collected pieces over total pieces, then marks the card incomplete, claimable or
 * claimed. ShowElement and HideElement build and remove an avatar wearing the whole suit through
 * messages to this object, and m_bCreateSuit stops either from running twice in a row. GetPrize
 * repeats the claim check before asking the server; on success it has the window refresh every
 * card.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using LitJson;

public class SuitAchieve_Element : MonoBehaviour
{
	public    GameObject           m_Label_Tip_0;
	public    GameObject           m_Label_Tip_1;
	public    GameObject           m_Icon_Gold;
	public    GameObject           m_Icon_Gem;
	public    GameObject           m_Icon_Material;
	public    GameObject           m_Icon_Attire;
	public    GameObject           m_Label_Name;
	public    GameObject           m_Label_Info;
	public    GameObject           m_Label_Progress;
	public    GameObject           m_Label_State;
	public    GameObject           m_Sign_Tip;

	public    List<GameObject>     m_Lv_List = new List<GameObject>();
	
	private   SuitHornor           m_Data    = new SuitHornor();
	
	/// <summary>
	/// True while an avatar for this suit is shown; ShowElement sets it, and HideElement and Close
	/// clear it.
	/// </summary>
	private   bool           	   m_bCreateSuit=false;
	
	private void Start ()
	{
		m_Label_Tip_0.GetComponent<UILabel>().text="点击查看详情";
		m_Label_Tip_1.GetComponent<UILabel>().text="奖励";
	}

	private void SetData(SuitHornor data)
	{
		m_Data=data;
		
		m_Icon_Gold.SetActive(false);
		m_Icon_Gem.SetActive(false);
		m_Icon_Material.SetActive(false);
		m_Icon_Attire.SetActive(false);

		for(int i=0;i<m_Lv_List.Count;i++)
		{
			m_Lv_List[i].SetActive(false);
		}

		m_Label_Name.GetComponent<UILabel>().text=m_Data.name;

		string strInfo=string.Empty;
		switch((EGameItemType)m_Data.type)
		{
		case EGameItemType.EITEM_TYPE_MONEY:
			// For gold and gems, p1 is the amount; for material and attire, p1 is the item ID and
			// p2 the count.
			strInfo=string.Format("{0} 金币",m_Data.p1);
			m_Icon_Gold.SetActive(true);
			break;
		case EGameItemType.EITEM_TYPE_GEM:
			strInfo=string.Format("{0} 宝石",m_Data.p1);
			m_Icon_Gem.SetActive(true);
			break;
		case EGameItemType.EITEM_TYPE_MATERIAL:
			MaterialTle materialTle=Singleton<MaterialTleHelper>.InStance().FindMaterialTle(m_Data.p1);
			if(null!=materialTle)
			{
				// A missing table entry leaves the reward text empty while the icon is still set.
				strInfo=string.Format("{0} {1} 个",materialTle.strName,m_Data.p2);
			}
			m_Icon_Material.SetActive(true);
			m_Icon_Material.GetComponent<UISprite>().atlas=GameData.GetInit().GetMaterialAtlas();
			m_Icon_Material.GetComponent<UISprite>().spriteName=string.Format("material-{0}",m_Data.p1);
			break;
		case EGameItemType.EITEM_TYPE_ATTIRE:
			AttireTle attireTle=Singleton<AttireTleHelper>.InStance().FindAttireTle(m_Data.p1);
			if(null!=attireTle)
			{
				strInfo=string.Format("{0} {1} 件",attireTle.strName,m_Data.p2);
				// Lights only the marker at index nLv-1; a level outside 1..Count lights none.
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
			gameData.GetComponent<GameData>().GetClothingAtlas(m_Data.p1,out pkAtlas,out strSpriteName);
			m_Icon_Attire.SetActive(true);
			m_Icon_Attire.GetComponent<UISprite>().atlas=pkAtlas;
			m_Icon_Attire.GetComponent<UISprite>().spriteName=strSpriteName;
			break;
		default:
			break;
		}
		m_Label_Info.GetComponent<UILabel>().text=strInfo;
		// The status lookup is used without a null check, so it must find an entry for m_Data.id.
		SuitHornorHelper.LadiesAchieveSuitStatusExt ext = Singleton<SuitHornorHelper>.InStance().FindLadiesSuitHornor(m_Data.id);
		// Example: 3 of 5 pieces collected reads 3/5.
		m_Label_Progress.GetComponent<UILabel>().text=string.Format("{0}/{1}",ext.collect.Count,m_Data.ctx.Count);
        
		m_Sign_Tip.SetActive(false);
		// Incomplete takes priority over the prize flag. A complete suit with prize 0 is claimable
		// and shows m_Sign_Tip; any other prize value means claimed. The bracketed hex codes are
		// NGUI color tags, closed by [-].
		if(ext.collect.Count < m_Data.ctx.Count)
		{
			m_Label_State.GetComponent<UILabel>().text=string.Format("{0}未完成{1}","[3D2839]","[-]");
		}
		else if(0==ext.prize)
		{
			m_Label_State.GetComponent<UILabel>().text=string.Format("{0}点击领取{1}","[FF6D3B]","[-]");
			m_Sign_Tip.SetActive(true);
		}
		else
		{
			m_Label_State.GetComponent<UILabel>().text=string.Format("{0}已领取{1}","[48B4D7]","[-]");
		}
	}
	
	private void HideElement()
	{
		// Returns when no avatar was created, so HideAll is sent only once per ShowElement.
		if(!m_bCreateSuit)
		{
			return;
		}
		m_bCreateSuit=false;
		
		SendMessage("HideAll",SendMessageOptions.DontRequireReceiver);
	}
	
	private void ShowElement()
	{
		if(m_bCreateSuit)
		{
			return;
		}
		m_bCreateSuit=true;
		
		List<int> attireList=new List<int>();
		// Every attire ID in the suit's ctx goes into the avatar.
		for(int i=0;i<m_Data.ctx.Count;i++)
		{
			attireList.Add(m_Data.ctx[i]);
		}
		AvtData avt=GameData.ConvertToAvtDataFromArray(attireList);
		SendMessage("Reset",avt,SendMessageOptions.DontRequireReceiver);
		SendMessage("ShowGirl",SendMessageOptions.DontRequireReceiver);
	}
	
	private void Close()
	{
		// Unlike HideElement, Close always sends HideAll, even if nothing was shown.
		m_bCreateSuit=false;
		SendMessage("HideAll",SendMessageOptions.DontRequireReceiver);
	}
	
	private void GetPrize()
	{
		SuitHornorHelper.LadiesAchieveSuitStatusExt ext = Singleton<SuitHornorHelper>.InStance().FindLadiesSuitHornor(m_Data.id);
		// Uses the same conditions as the state label: it goes on only when all pieces are
		// collected and prize is 0.
		if(ext.collect.Count < m_Data.ctx.Count)
		{
			return;
		}
		
		if(0==ext.prize)
		{
			
		}
		else
		{
			return;
		}
        
		Singleton<SuitHornorHelper>.InStance().OnAskSuitHornorPrize(m_Data.id, (JsonData resp)=>{
			int result = (int)resp["result"];
			// Result 2 shows the item from the reply and has the window rebuild every card, so
			// this card rereads its status; other results go to ShowNotice.
			if (result == 2) {
				GameData.ShowItemGet(new ItemDesc(){param = (int)resp["item"]["param"],type = (int)resp["item"]["type"]});
				Base.GetInit().m_SuitAchieveWindow.SendMessage("RefreshElement",SendMessageOptions.DontRequireReceiver);
			}else{
				GameData.ShowNotice(result);
			}
		});
	}
	
	private void ShowDetail()
	{
		Base.GetInit().m_SuitAchieveDetailWindow.SetActive(true);
		Base.GetInit().m_SuitAchieveDetailWindow.SendMessage("Reset",m_Data,SendMessageOptions.DontRequireReceiver);
		Base.GetInit().m_Cover_Achieve.SendMessage("Cover_Next",SendMessageOptions.DontRequireReceiver);
	}
}
