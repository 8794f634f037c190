/*
 * Draws and handles one day of the monthly reward grid. SetData shows the reward icon and label by
 * item type, then a status from nFlag and from how the entry's day compares with nCurDay: claimed,
 * claimable today, make-up for a past outfit day, or missed. Clicks reach SelectOne through
 * MonthPrize_Element_Event. Today's entry posts the attend request, while a past outfit entry
 * opens MonthReAttendWindow with its cost and day. Both success replies mark the matching day in
 * the shared GameData.m_MonthPrize list and ask the month window to RefreshElement.
 */
using UnityEngine;
using Mono.Xml;
using System.Collections.Generic;
using LitJson;

public class MonthPrize_Element : MonoBehaviour
{

	public GameObject m_Gem_Obj;
	public GameObject m_Money_Obj;
	public GameObject m_Star_Obj;
	public GameObject m_Attire_Obj;
	public GameObject m_Material_Obj;
	public GameObject m_HasGet_Obj;
	public GameObject m_Miss_Obj;
	public GameObject m_ReAttend_Obj;
	public GameObject m_Get_Obj;
	public List<GameObject> m_Lv_List = new List<GameObject>();
	public GameObject m_Label_Index;
	public GameObject m_Label_Info;
	public GameObject m_Label_ReAttend;
	/// <summary>
	/// Make-up cost; it is nonzero only after an outfit reward and is passed to the confirm window
	/// by SelectOne.
	/// </summary>
	int m_nReAttendCost;

	public GameObject m_BG_Normal;
	public GameObject m_BG_Today;

	private MonthPrizeWindow.MonthPrize m_Data = new MonthPrizeWindow.MonthPrize();

	/// <summary>
	/// Becomes ATTIRE only for outfit rewards; both the status display and SelectOne allow a
	/// past-day make-up only in that case.
	/// </summary>
	private EGameItemType m_eType = EGameItemType.EITEM_TYPE_INVALID;

	/// <summary>
	/// Found by tag on the first outfit reward and reused after that.
	/// </summary>
	GameObject m_GameData;

	void SetData(MonthPrizeWindow.MonthPrize data)
	{
		m_Data = data;

		// Everything is hidden and cleared first because one element is refilled for different
		// days; otherwise an earlier reward's icon, label or level marks would remain.
		m_Gem_Obj.SetActive(false);
		m_Money_Obj.SetActive(false);
		m_Star_Obj.SetActive(false);
		m_Attire_Obj.SetActive(false);
		m_Material_Obj.SetActive(false);

		for(int i=0; i<m_Lv_List.Count; ++i)
		{
			m_Lv_List[i].SetActive(false);
		}

		m_Label_Info.GetComponent<UILabel>().text = string.Empty;
		m_Label_ReAttend.GetComponent<UILabel>().text = string.Empty;
		m_nReAttendCost = 0;
		m_eType = EGameItemType.EITEM_TYPE_INVALID;

		// param is the amount for money and gems, and the table ID for materials and outfits,
		// whose count is in param1.
		switch((EGameItemType)m_Data.ctx.ptype)
		{
		case EGameItemType.EITEM_TYPE_MONEY:
			m_Money_Obj.SetActive(true);
			m_Label_Info.GetComponent<UILabel>().text = string.Format("金币*{0}", m_Data.ctx.param);
			break;
		case EGameItemType.EITEM_TYPE_GEM:
			m_Gem_Obj.SetActive(true);
			m_Label_Info.GetComponent<UILabel>().text = string.Format("宝石*{0}", m_Data.ctx.param);
			break;
		case EGameItemType.EITEM_TYPE_MATERIAL:
			m_Material_Obj.SetActive(true);
			m_Material_Obj.GetComponent<UISprite>().atlas = GameData.GetInit().GetMaterialAtlas();
			m_Material_Obj.GetComponent<UISprite>().spriteName = string.Format("material-{0}", m_Data.ctx.param);
			MaterialTle pTle = Singleton<MaterialTleHelper>.InStance().FindMaterialTle(m_Data.ctx.param);
				// For an unknown material, SetData returns here with the icon set, the label
				// empty, and the status and background objects left as they were.
				if (pTle == null)
					return;

			m_Label_Info.GetComponent<UILabel>().text = string.Format("{0}*{1}", pTle.strName, m_Data.ctx.param1);
			break;
		case EGameItemType.EITEM_TYPE_ATTIRE:

			m_nReAttendCost = m_Data.ctx.recost;

			 // m_eType is reset at the top of SetData, so only the current day's type decides
			 // whether it is treated as an outfit day.
			 m_eType = EGameItemType.EITEM_TYPE_ATTIRE;

			if(null == m_GameData)
			{
				m_GameData = GameObject.FindWithTag("GameData");
			}

			UIAtlas atlas = null;
			string spriteName = string.Empty;
			m_GameData.GetComponent<GameData>().GetClothingAtlas(m_Data.ctx.param, out atlas, out spriteName);

			m_Attire_Obj.SetActive(true);
			m_Attire_Obj.GetComponent<UISprite>().atlas = atlas;
			m_Attire_Obj.GetComponent<UISprite>().spriteName = spriteName;

			AttireTle tle = Singleton<AttireTleHelper>.InStance().FindAttireTle(m_Data.ctx.param);
				// The same early return applies to an outfit missing from the table.
				if (tle == null)
					return;

			m_Label_Info.GetComponent<UILabel>().text = string.Format("{0}*{1}", tle.strName, m_Data.ctx.param1);

			for(int i=0; i<m_Lv_List.Count; ++i)
			{
				   
				// Level marks are 1-based: an outfit of level 3 lights only m_Lv_List[2].
				if((uint)(i+1) == tle.nLv)
				{
					m_Lv_List[i].SetActive(true);
				}
				else
				{
						m_Lv_List[i].SetActive(false);
				}

			}

			break;
		default:
			break;
		}

		m_HasGet_Obj.SetActive(false);
		m_Miss_Obj.SetActive(false);
		m_ReAttend_Obj.SetActive(false);
		m_Get_Obj.SetActive(false);

		// If unclaimed: a day equal to nCurDay is claimable, earlier outfit days can be made up,
		// other earlier days show missed, and later days show no status. Example: with nCurDay 5,
		// a gem reward for day 3 shows missed.
		if(m_Data.nFlag == 1)//Has got
		{
			m_HasGet_Obj.SetActive(true);
		}
		else
		{
			if(m_Data.ctx.days == m_Data.nCurDay)
			{
				m_Get_Obj.SetActive(true);
			}
			else if(m_Data.ctx.days < m_Data.nCurDay)
			{
				if(m_eType == EGameItemType.EITEM_TYPE_ATTIRE)
				{
					m_ReAttend_Obj.SetActive(true);
				}
				else
				{
					m_Miss_Obj.SetActive(true);
				}
			}
			else
			{

			}
		}

		m_BG_Normal.SetActive(false);
		m_BG_Today.SetActive(false);

		// The today background depends only on the day, even when that day is already claimed.
		if(m_Data.nCurDay == m_Data.ctx.days)
		{
			m_BG_Today.SetActive(true);
		}
		else
		{
			m_BG_Normal.SetActive(true);
		}
	}

	/// <summary>
	/// Follows the same status rules as SetData: claimed and future entries ignore the click, and a
	/// missed day that is not an outfit does nothing.
	/// </summary>
	void SelectOne()
	{
			if(m_Data.nFlag == 1)//Has got
			{
				return;
			}
			else
			{
				if(m_Data.ctx.days == m_Data.nCurDay)
				{
					MonthPrize_Attend();
				}
				else if(m_Data.ctx.days < m_Data.nCurDay)
				{
					if(m_eType == EGameItemType.EITEM_TYPE_ATTIRE)
					{
						GameObject ui = GameObject.FindWithTag("UI");

						ui.GetComponent<Base>().m_MonthReAttendConfirm.SetActive(true);
						// Confirm uses the stored cost and day, so both SetCost and SetDay must
						// arrive before it runs.
						ui.GetComponent<Base>().m_MonthReAttendConfirm.SendMessage("SetCost", m_nReAttendCost, SendMessageOptions.DontRequireReceiver);
						ui.GetComponent<Base>().m_MonthReAttendConfirm.SendMessage("SetDay", m_Data.ctx.days, SendMessageOptions.DontRequireReceiver);
					}
					else
					{
					}
				}
				else
				{
				}
			}
	}

	void MonthPrize_Attend()
	{
		CSAskMonthlyAttend reqctx = new CSAskMonthlyAttend();
		reqctx.uid = Singleton<PlayerHelper>.InStance().mUID;
		// Only the uid and this entry's day are sent; the reward item comes back in the reply.
		reqctx.days = m_Data.ctx.days;

		Singleton<UnityHttpHelper>.InStance().Post(reqctx, 5000, delegate(JsonData resp) {

			int isSuccess = (int)resp["result"];

			if(isSuccess == 2)//EGS_SUCCESS
			{
				// The claimed flag goes on the entry whose day matches the reply's day, found by
				// scanning the shared list.
				int which = (int)resp["day"];
				int type = (int)resp["item"]["type"];
				int param = (int)resp["item"]["param"];

				ItemDesc aItem = new ItemDesc();
				aItem.type = type;
				aItem.param = param;
				Singleton<PlayerHelper>.InStance().AddItem(aItem);

				GameData.ShowItemGet(aItem);

				for(int i=0; i<GameData.m_MonthPrize.Count; ++i)
				{
					if(which == GameData.m_MonthPrize[i].ctx.days)
					{
						// The entry is copied out, changed and stored back into the list.
						MonthPrizeWindow.MonthPrize aPrize = GameData.m_MonthPrize[i];
						aPrize.nFlag = 1;
						GameData.m_MonthPrize[i] = aPrize;
					}
				}

				Base.GetInit().m_MonthPrizeWindow.SendMessage("RefreshElement", SendMessageOptions.DontRequireReceiver);
			}
			else if(isSuccess == 66)
			{
				// For result 66, the reply's day becomes nCurDay on every entry, and the grid is
				// redrawn against that day.
				int curday = (int)resp["day"];

				for(int i=0; i<GameData.m_MonthPrize.Count; ++i)
				{
					MonthPrizeWindow.MonthPrize prize = GameData.m_MonthPrize[i];
					prize.nCurDay = curday;
					GameData.m_MonthPrize[i] = prize;
				}

				Base.GetInit().m_MonthPrizeWindow.SendMessage("RefreshElement", SendMessageOptions.DontRequireReceiver);
			}
			else
			{
				GameData.ShowNotice(isSuccess);
			}
		});
	}

}


/// <summary>
/// Sits on the element's clickable part. Clicks go to the root element's SelectOne, while drag and
/// press go to the month window, so gestures that start on an element still reach that window.
/// </summary>
public class MonthPrize_Element_Event : MonoBehaviour
{
	public GameObject m_Root;

	void OnClick()
	{
		m_Root.SendMessage("SelectOne", SendMessageOptions.DontRequireReceiver);
	}

	void OnDrag(Vector2 delta)
	{
		Base.GetInit().m_MonthPrizeWindow.SendMessage("DragEvent", delta, SendMessageOptions.DontRequireReceiver);
	}

	void OnPress(bool isDown)
	{
		Base.GetInit().m_MonthPrizeWindow.SendMessage("PressEvent", isDown, SendMessageOptions.DontRequireReceiver);
	}
}

/// <summary>
/// Confirm dialog for a make-up claim; SelectOne fills the cost and day before Confirm can run.
/// </summary>
public class MonthReAttendWindow : MonoBehaviour
{
	int m_nCost;
	int m_nDay;

	public GameObject m_Label_Info;

	void SetCost(int nCost)
	{
		m_nCost = nCost;
		m_Label_Info.GetComponent<UILabel>().text = string.Format("补签需要花费 {0} 宝石，\n你确定要补签吗？", m_nCost);
	}

	void SetDay(int nDay)
	{
		m_nDay = nDay;
	}


	void Confirm()
	{
		// The dialog closes before the gem check, so it closes on both paths.
		SendMessage("ScaleEnd", SendMessageOptions.DontRequireReceiver);

		// Gems below the cost open the pay tip in its gem mode and send no request; an equal
		// amount is enough (cost 20 with 20 gems goes ahead).
		if(Singleton<PlayerHelper>.InStance().GetGem() < m_nCost)
		{
			Base.GetInit().m_PayTipWindow.SetActive(true);
			Base.GetInit().m_PayTipWindow.SendMessage("Reset",EUI_Type.PayTip_Gem , SendMessageOptions.DontRequireReceiver);
		}
		else
		{
			Singleton<MonthlyAttendHelper>.InStance().OnAskReAttendMonthyAttend(m_nDay, delegate(JsonData resp) {

				int isSuccess = (int)resp["result"];

				if(isSuccess == 2)//EGS_SUCCESS
				{
					int which = (int)resp["day"];
					int type = (int)resp["item"]["type"];
					int param = (int)resp["item"]["param"];

					// On result 2 the reward is shown, the matching day is marked claimed in
					// GameData.m_MonthPrize, and the grid is refreshed.
					GameData.ShowItemGet(new ItemDesc(){type = type, param = param});

					for(int i=0; i<GameData.m_MonthPrize.Count; ++i)
					{
						if(which == GameData.m_MonthPrize[i].ctx.days)
						{
							MonthPrizeWindow.MonthPrize aPrize = GameData.m_MonthPrize[i];
							aPrize.nFlag = 1;
							GameData.m_MonthPrize[i] = aPrize;
						}
					}

					Base.GetInit().m_MonthPrizeWindow.SendMessage("RefreshElement", SendMessageOptions.DontRequireReceiver);
				}
				else
				{
					GameData.ShowNotice(isSuccess);
				}
			});
		}
	}
}
