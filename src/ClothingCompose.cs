/*
 * Drives a clothing-compose panel. Reset loads an attire entry, writes its name, description and
 * sale-reward progress to the info label, selects its recipe in AttireMakeHelper, and fills the
 * element slots with owned and required material counts. Update copies the helper's odds and cost
 * into two labels every frame, so those labels follow whatever SetMakeRecipe last selected.
 * OpenComposeEffect checks money and materials before it starts the compose effects. Clothing_Make
 * sends the request and, when it completes, shows the result, selects the recipe again and
 * refreshes the counts. SetClothingResource and HideAll own the two spawned clothing objects, and
 * Close hands control back to the depot window.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

public class ClothingCompose : MonoBehaviour {

	public GameObject m_Title_Label;
	public GameObject m_ComposeEffect_Obj;  
	public GameObject m_Fail_Effect_Obj; 
	public GameObject m_InfoObj;    

	public GameObject m_SuccessRateLabel; 
	private UILabel m_SuccessRateLab;
	public GameObject m_MoneyLabel; 
	private UILabel m_MoneyLab;
	public List<GameObject> m_ElementList; 

	/// <summary>
	/// Front and back clothing objects belong to this component; SetClothingResource and HideAll
	/// destroy them and null the fields before any replacement is created.
	/// </summary>
	private GameObject	m_Clothing_Obj_Front;
	private GameObject	m_Clothing_Obj_Back;

	public GameObject 	m_Pin_Obj;

	public GameObject	m_Attire_Point;


	/// <summary>
	/// Holds the entry from the last Reset; RefreshUI, Clothing_Make and OpenComposeEffect read its
	/// nRecipeID.
	/// </summary>
	private AttireTle	m_Data = new AttireTle();

	// Use this for initialization
	void Start () {
		m_Title_Label.GetComponent<UILabel>().text = "合成";
		// Update dereferences these cached labels, so both label objects need a UILabel component.
		m_SuccessRateLab = m_SuccessRateLabel.GetComponent<UILabel>();
		m_MoneyLab = m_MoneyLabel.GetComponent<UILabel>();
	}
	
	// Update is called once per frame
	void Update () {
		// The values are read every frame, so a new SetMakeRecipe call shows up here without any
		// explicit refresh.
		m_SuccessRateLab.text = string.Format("{0}%", Singleton<AttireMakeHelper>.InStance().mMakeOdds);
		m_MoneyLab.text = string.Format("所需金钱：{0}", Singleton<AttireMakeHelper>.InStance().mMakeMoney);
	}

	void Pin_Start()
	{
		m_Pin_Obj.GetComponent<Animator>().Play("Move");
	}

	void Pin_Stop()
	{
		m_Pin_Obj.GetComponent<Animator>().Play("Stop");
	}

	/// <summary>
	/// Builds one bounding box from the two offsets, shrinks it to fit within 400 by 500, and
	/// places each prefab at its own spot inside that box, centred on m_Attire_Point.
	/// </summary>
	void SetClothingResource(ClothingResInfo info)
	{
		if( null != m_Clothing_Obj_Front)
		{
			Destroy (m_Clothing_Obj_Front);
			m_Clothing_Obj_Front = null;
		}
		if( null != m_Clothing_Obj_Back)
		{
			Destroy (m_Clothing_Obj_Back);
			m_Clothing_Obj_Back = null;
		}

		Object obj_0 = info.prefab_0;
		Object obj_1 = info.prefab_1;
		ClothingOffset offset_0 = info.offset_0;
		ClothingOffset offset_1 = info.offset_1;

		// Left and top start at int.MaxValue and right and bottom at 0, so the first offset with
		// positive width and height sets the box; offsets with zero width or height are skipped.
		float ftScale = 1.0f;
		int nLeft = int.MaxValue;
		int nTop = int.MaxValue;
		int nRight = 0;
		int nBottom = 0;
		int nWidth = 0;
		int nHeight = 0;
		if( offset_0.nWidth > 0 && offset_0.nHeight > 0)
		{
			if( nLeft > offset_0.nLeft)
			{
				nLeft = offset_0.nLeft;
			}
			if( nTop > offset_0.nTop)
			{
				nTop = offset_0.nTop;
			}
			if( nRight < offset_0.nLeft+offset_0.nWidth)
			{
				nRight = offset_0.nLeft+offset_0.nWidth;
			}
			if( nBottom < offset_0.nTop+offset_0.nHeight)
			{
				nBottom = offset_0.nTop+offset_0.nHeight;
			}
		}
		if( offset_1.nWidth > 0 && offset_1.nHeight > 0)
		{
			if( nLeft > offset_1.nLeft)
			{
				nLeft = offset_1.nLeft;
			}
			if( nTop > offset_1.nTop)
			{
				nTop = offset_1.nTop;
			}
			if( nRight < offset_1.nLeft+offset_1.nWidth)
			{
				nRight = offset_1.nLeft+offset_1.nWidth;
			}
			if( nBottom < offset_1.nTop+offset_1.nHeight)
			{
				nBottom = offset_1.nTop+offset_1.nHeight;
			}
		}
		nWidth = nRight - nLeft;
		nHeight = nBottom - nTop;
		// Scale only ever shrinks from 1. For a 800x600 box, width gives 0.5 and height gives
		// about 0.83, so 0.5 is kept; for a 300x1000 box, only height applies and gives 0.5.
		if( nWidth > 400 && ftScale > 400.0f/nWidth)
		{
			ftScale = 400.0f/nWidth;
		}
		if( nHeight > 500 && ftScale > 500.0f/nHeight)
		{
			ftScale = 500.0f/nHeight;
		}
		
		// Moving left by half the scaled width and up by half the scaled height puts the box's
		// top-left corner there, so the box is centred on the attach point.
		Vector3 pos = m_Attire_Point.transform.position;
		pos.x -= nWidth*ftScale*0.5f*0.001041667f;
		pos.y += nHeight*ftScale*0.5f*0.001041667f;

		if( null != obj_0)
		{
			Vector3 Obj_Pos = pos;
			// Each piece is offset from the box corner by its own distance; y is subtracted
			// because offset tops grow downward while world y grows upward.
			Obj_Pos.x += (offset_0.nLeft-nLeft)*ftScale*0.001041667f;
			Obj_Pos.y -= (offset_0.nTop-nTop)*ftScale*0.001041667f;
			m_Clothing_Obj_Front = (GameObject)Instantiate(obj_0, Obj_Pos, Quaternion.identity);
			// The texture size is the scaled pixel size, truncated by the int cast; parenting
			// happens after spawning at the world position.
			m_Clothing_Obj_Front.GetComponent<UITexture>().width = (int)(offset_0.nWidth*ftScale);
			m_Clothing_Obj_Front.GetComponent<UITexture>().height = (int)(offset_0.nHeight*ftScale);
			m_Clothing_Obj_Front.transform.parent = m_Attire_Point.transform;
		}
		if( null != obj_1)
		{
			Vector3 Obj_Pos = pos;
			Obj_Pos.x += (offset_1.nLeft-nLeft)*ftScale*0.001041667f;
			Obj_Pos.y -= (offset_1.nTop-nTop)*ftScale*0.001041667f;
			m_Clothing_Obj_Back = (GameObject)Instantiate(obj_1, Obj_Pos, Quaternion.identity);
			m_Clothing_Obj_Back.GetComponent<UITexture>().width = (int)(offset_1.nWidth*ftScale);
			m_Clothing_Obj_Back.GetComponent<UITexture>().height = (int)(offset_1.nHeight*ftScale);
			m_Clothing_Obj_Back.transform.parent = m_Attire_Point.transform;
		}
	}

	void Reset(AttireTle data)
	{
		m_Data = data;

		// The three reward branches dereference attire. While nPrize is 0 they show progress as
		// nHasSaledNum/nAchieve; otherwise they show the claimed text. Any other reward type
		// replaces the whole text with the no-reward line.
		AttireInst attire = Singleton<AttrireDepotHelper>.InStance().FindAttireInstByID(m_Data.nItemID);

		// This asks components on the same GameObject to load the item's art; DontRequireReceiver
		// avoids an error when no component handles it.
		SendMessage("LoadClothingRes", m_Data.nItemID, SendMessageOptions.DontRequireReceiver);

		string strInfo = m_Data.strName;
		strInfo += "\n";
		strInfo += m_Data.strDesc;
		strInfo += "\n";
		string strAchieveInfo = "销售奖励:";
		switch( (EAttireAchieveRw)m_Data.nAchieveRwType)
		{
		case EAttireAchieveRw.EAAR_TYPE_MONEY:
			strAchieveInfo += string.Format("{0}金币,",m_Data.nAchieveRwNum);
			if( attire.nPrize == 0)
			{
				strAchieveInfo += string.Format("完成度:{0}/{1}",attire.nHasSaledNum,m_Data.nAchieve);
			}
			else
			{
				strAchieveInfo += "已领取";
			}
			break;
		case EAttireAchieveRw.EAAR_TYPE_GEM:
			strAchieveInfo += string.Format("{0}宝石,",m_Data.nAchieveRwNum);
			if( attire.nPrize == 0)
			{
				strAchieveInfo += string.Format("完成度:{0}/{1}",attire.nHasSaledNum,m_Data.nAchieve);
			}
			else
			{
				strAchieveInfo += "已领取";
			}
			break;
		case EAttireAchieveRw.EAAR_TYPE_POWERMAX:
			strAchieveInfo += string.Format("体力上限+{0},",m_Data.nAchieveRwNum);
			if( attire.nPrize == 0)
			{
				strAchieveInfo += string.Format("完成度:{0}/{1}",attire.nHasSaledNum,m_Data.nAchieve);
			}
			else
			{
				strAchieveInfo += "已领取";
			}
			break;
		default:
			strAchieveInfo = "销售奖励:无";
			break;
		}
		strInfo += strAchieveInfo;

		m_InfoObj.GetComponent<UILabel>().text = strInfo;

		RecipeTle recipe = Singleton<RecipeHelper>.InStance().FindRecipe(m_Data.nRecipeID);
		// An unknown recipe returns before SetMakeRecipe, so the slots and helper values from the
		// previous entry stay on screen.
		if( null == recipe) return;

		Singleton<AttireMakeHelper>.InStance().SetMakeRecipe(m_Data.nRecipeID);

		// Slots are matched to recipe positions by index. m_ElementList needs at least as many
		// entries as the recipe, and the next loop reads nStuffID using nStuffNum's length.
		for( int i=0; i<recipe.nStuffID.Length; i++)
		{
			m_ElementList[i].SendMessage("SetData", recipe.nStuffID[i],SendMessageOptions.DontRequireReceiver);
		}
		for( int i=0; i<recipe.nStuffNum.Length; i++)
		{
			int nHasNum = 0;
			LadiesAsset asset = Singleton<MaterialDepotHelper>.InStance().FindMaterial(recipe.nStuffID[i]);
			if( null != asset)
			{
				nHasNum = (int)asset.num;
			}
			// A stuff ID of 0 marks an empty slot: its count text is cleared and its cover is
			// shown.
			if( recipe.nStuffID[i] == 0)
			{
				m_ElementList[i].SendMessage("SetMaterialNum", string.Empty, SendMessageOptions.DontRequireReceiver);
				m_ElementList[i].SendMessage("SetCover", true, SendMessageOptions.DontRequireReceiver);
			}
			else
			{
				m_ElementList[i].SendMessage("SetMaterialNum", string.Format("{0}/{1}",nHasNum,recipe.nStuffNum[i]), SendMessageOptions.DontRequireReceiver);
				m_ElementList[i].SendMessage("SetCover", false, SendMessageOptions.DontRequireReceiver);
			}
			// The slot is marked invalid when the owned count is below the requirement: owning 3
			// of 5 shows "3/5" as invalid, and owning 5 or more is valid.
			if( recipe.nStuffNum[i] <= nHasNum)
			{
				m_ElementList[i].SendMessage("SetInvalid", false, SendMessageOptions.DontRequireReceiver);
			}
			else
			{
				m_ElementList[i].SendMessage("SetInvalid", true, SendMessageOptions.DontRequireReceiver);
			}
		}

		// Both effects are hidden so a newly loaded entry starts with no leftover success or
		// failure animation.
		m_Fail_Effect_Obj.SetActive( false);
		m_ComposeEffect_Obj.SetActive( false);
	}

	/// <summary>
	/// Repeats the count, cover and invalid part of Reset without resending SetData; Clothing_Make
	/// calls it after an attempt changes material stock.
	/// </summary>
	void RefreshUI()
	{
		RecipeTle recipe = Singleton<RecipeHelper>.InStance().FindRecipe(m_Data.nRecipeID);
		if( null == recipe) return;
		
		for( int i=0; i<recipe.nStuffNum.Length; i++)
		{
			int nHasNum = 0;
			LadiesAsset asset = Singleton<MaterialDepotHelper>.InStance().FindMaterial(recipe.nStuffID[i]);
			if( null != asset)
			{
				nHasNum = (int)asset.num;
			}
			if( recipe.nStuffID[i] == 0)
			{
				m_ElementList[i].SendMessage("SetMaterialNum", string.Empty, SendMessageOptions.DontRequireReceiver);
				m_ElementList[i].SendMessage("SetCover", true, SendMessageOptions.DontRequireReceiver);
			}
			else
			{
				m_ElementList[i].SendMessage("SetMaterialNum", string.Format("{0}/{1}",nHasNum,recipe.nStuffNum[i]), SendMessageOptions.DontRequireReceiver);
				m_ElementList[i].SendMessage("SetCover", false, SendMessageOptions.DontRequireReceiver);
			}
			if( recipe.nStuffNum[i] <= nHasNum)
			{
				m_ElementList[i].SendMessage("SetInvalid", false, SendMessageOptions.DontRequireReceiver);
			}
			else
			{
				m_ElementList[i].SendMessage("SetInvalid", true, SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	/// <summary>
	/// Close reaches this through SendMessage before deactivating the panel, so the spawned
	/// clothing does not persist.
	/// </summary>
	void HideAll()
	{
		if( null != m_Clothing_Obj_Front)
		{
			Destroy (m_Clothing_Obj_Front);
			m_Clothing_Obj_Front = null;
		}
		if( null != m_Clothing_Obj_Back)
		{
			Destroy (m_Clothing_Obj_Back);
			m_Clothing_Obj_Back = null;
		}
		m_Fail_Effect_Obj.SetActive( false);
		m_ComposeEffect_Obj.SetActive( false);
	}

	void Clothing_Make()
	{
		// The callback runs when the response arrives. Result 2 is handled as a completed attempt,
		// and any other code is passed to ShowNotice. On a completed attempt, flag true shows the
		// returned cloth ID as item type 8 with count 1, and flag false shows the confirm window
		// with the failure effect.
		Singleton<AttireMakeHelper>.InStance().OnAskMakeCloth(delegate(JsonData resp){
			int result = (int)resp["result"];
			if( result == 2)
			{
				bool flag = (bool)resp["flag"];
				int nGold = (int)resp["gold"];
				if( flag)
				{
					int nAttireID = (int)resp["cloth"];
					ItemDesc item = new ItemDesc();
					item.type = 8;
					item.FillParam(nAttireID,1);					
					GameData.ShowItemGet(item);
				}
				else
				{
					Base.GetInit().m_ConfirmWindow.SetActive(true);
					Base.GetInit().m_ConfirmWindow.SendMessage("Reset", "合成失败", SendMessageOptions.DontRequireReceiver);
					// Turning the object off and then on restarts its effect even if it is still
					// active from an earlier failure.
					m_Fail_Effect_Obj.SetActive(false);
					m_Fail_Effect_Obj.SetActive(true);
				}					

				// The recipe is selected again and counts are refreshed so the odds, cost and
				// material numbers reflect the stock after the attempt.
				Singleton<AttireMakeHelper>.InStance().SetMakeRecipe(m_Data.nRecipeID);
				RefreshUI();
			}
			else
			{
				GameData.ShowNotice(result);
			}
		});
	}

	void OpenComposeEffect()
	{
		// This message is sent before any check, so it happens even when the compose is refused.
		Base.GetInit().m_Cover_ToDepot_3.SendMessage("Cover_Next", SendMessageOptions.DontRequireReceiver);

		RecipeTle recipe = Singleton<RecipeHelper>.InStance().FindRecipe(m_Data.nRecipeID);
		if( null == recipe) return;

		// Money is checked first; when it falls short, the pay-tip window opens and materials are
		// never examined.
		if( Singleton<PlayerHelper>.InStance().GetMoney() < Singleton<AttireMakeHelper>.InStance().mMakeMoney)
		{
			Base.GetInit().m_PayTipWindow.SetActive(true);
			Base.GetInit().m_PayTipWindow.SendMessage("Reset", EUI_Type.PayTip_Gold, SendMessageOptions.DontRequireReceiver);
			return;
		}

		bool bEnough = true;
		for ( int i = 0; i < recipe.nStuffNum.Length; i++)
		{
			int nHasNum = 0;
			LadiesAsset asset = Singleton<MaterialDepotHelper>.InStance().FindMaterial(recipe.nStuffID[i]);
			if( null != asset)
			{
				nHasNum = (int)asset.num;
			}
			// Slots that require 0 are skipped. Any single shortfall blocks the compose and opens
			// the confirm window instead.
			if( recipe.nStuffNum[i] > 0)
			{
				if( recipe.nStuffNum[i] > nHasNum)
				{
					bEnough = false;
				}
			}
		}
		if( bEnough)
		{
			// Passing the checks only starts the global and local effects; the make request itself
			// is sent from Clothing_Make.
			Base.GetInit().m_ComposeEffect.SetActive(true);
			Base.GetInit().m_ComposeEffect.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);
			m_ComposeEffect_Obj.SetActive(false);
			m_ComposeEffect_Obj.SetActive(true);
		}
		else
		{
			Base.GetInit().m_ConfirmWindow.SetActive(true);
			Base.GetInit().m_ConfirmWindow.SendMessage("Reset", "合成素材不足", SendMessageOptions.DontRequireReceiver);
		}
	}

	void Close()
	{
		// Clothing is cleared before the panel is deactivated, then the depot is shown and
		// refreshed, and finally the helper's make state is cleared.
		Base.GetInit().m_ClothingCompose.SendMessage("HideAll",SendMessageOptions.DontRequireReceiver);
		Base.GetInit().m_ClothingCompose.SetActive(false);
		Base.GetInit().m_DepotWindow.SetActive(true);
		Base.GetInit().m_DepotWindow.SendMessage("RefreshData", SendMessageOptions.DontRequireReceiver);

		Singleton<AttireMakeHelper>.InStance().Clear();
	}
}
