/*
 * Runs the daily exchange screen. OnEnable clears the slots, then fills them through RefreshUI and
 * opens the detail panel; exchange data is fetched from the server only on the first enable and
 * reused after that. RefreshUI shows each required item's icon and name, marks items that are
 * owned but inactive, previews the theme outfit and enables the prize button only when no item is
 * marked. GetPrize requests the exchange and shows what was received. Entering and leaving the
 * screen are reported to StatAgent.
 */
using UnityEngine;
using System.Collections.Generic;

public class ExchangeWindow : MonoBehaviour {

	//-------------------------------------------------

	public GameObject m_Button_GetPrize;
	public GameObject m_Title_Label;
	
	/// <summary>
	/// Set after the first successful fetch, so later enables skip the request.
	/// </summary>
	private bool m_bGetData = false;
	
	public List<GameObject> m_IconList = new List<GameObject>();
	public List<GameObject> m_UnActiveList = new List<GameObject>();
	public List<GameObject> m_NameList = new List<GameObject>();
	
	//-------------------------------------------------

	// Use this for initialization
	void Start () {
		m_Title_Label.GetComponent<UILabel>().text = "每日兑换";
	}
	
	//-------------------------------------------------
	
	void OnEnable() {
		// Clears the old contents first, so stale icons don't show while the request is pending.
		for(int i=0; i<m_IconList.Count; i++)
		{
			m_IconList[i].GetComponent<UISprite>().spriteName = string.Empty;
		}
		
		for(int i=0; i<m_UnActiveList.Count; i++)
		{
			m_UnActiveList[i].SetActive(false);
		}
		
		for(int i=0; i<m_NameList.Count; i++)
		{
			m_NameList[i].GetComponent<UILabel>().text = string.Empty;
		}
		
		if(!m_bGetData)
		{
			DailyExchangeHelper.InStance().OnAskDailyExchangeDetail((LitJson.JsonData resp) => {
	            int nRet = (int)resp["result"];
	            // Result 2 is treated as success. Any other code is shown as a notice and the
	            // slots stay empty.
	            if (nRet == 2)
	            {
					m_bGetData = true;
						
					RefreshUI();
					
					ShowExchangeDetail();
		        }
		        else
		        {
		            GameData.ShowNotice(nRet);
		        }
			});
		}
		else
		{
			RefreshUI();
			
			ShowExchangeDetail();
		}
		
		StatAgent.EntryScene("Duihuan");
	}
	
	//--------------------------------------------------
	
	void RefreshUI(){
				
		GameObject UI_GameData = GameObject.FindWithTag("GameData");
		UIAtlas theAtlas = null;
		string  spriteName = string.Empty;
		
		bool bNotActive = true;
		
		// Index i also addresses m_UnActiveList, m_NameList and mExchangeNeed, so all three must
		// have at least as many entries as m_IconList.
		for(int i=0; i<m_IconList.Count; i++)
		{
			UI_GameData.GetComponent<GameData>().GetClothingAtlas(DailyExchangeHelper.InStance().mExchangeNeed[i], out theAtlas, out spriteName);	
			
			m_IconList[i].GetComponent<UISprite>().atlas = theAtlas;
			m_IconList[i].GetComponent<UISprite>().spriteName = spriteName;
			
			AttireInst inst = AttrireDepotHelper.InStance().FindAttireInstByID(DailyExchangeHelper.InStance().mExchangeNeed[i]);
			// An owned item with nActiveFlag 0 gets its marker and blocks the prize. An item not
			// found in the depot does not block it.
			if(inst != null && inst.nActiveFlag == 0)
			{
				m_UnActiveList[i].SetActive(true);
				
				bNotActive = false;
			}
			else
			{
				m_UnActiveList[i].SetActive(false);
			}
			
			AttireTle attireTle = AttireTleHelper.InStance().FindAttireTle(DailyExchangeHelper.InStance().mExchangeNeed[i]);
			if(null == attireTle)
			{
				m_NameList[i].GetComponent<UILabel>().text = string.Empty;
			}
			else
			{
				m_NameList[i].GetComponent<UILabel>().text = attireTle.strName;
			}
		}
		
		
		
		AvtData avt = GameData.ConvertToAvtDataFromArray(DailyExchangeHelper.InStance().mExchangeTheme);
		Base.GetInit().m_Exchange_BG.SendMessage("HideAll", SendMessageOptions.DontRequireReceiver);
		Base.GetInit().m_Exchange_BG.SendMessage("Reset", avt, SendMessageOptions.DontRequireReceiver);
		Base.GetInit().m_Exchange_BG.SendMessage("ShowGirl", SendMessageOptions.DontRequireReceiver);
		
		// The prize button's collider is enabled only when no required item was flagged.
		if(bNotActive)
		{
			m_Button_GetPrize.GetComponent<BoxCollider>().enabled = true;
		}
		else{
			
			m_Button_GetPrize.GetComponent<BoxCollider>().enabled = false;
		}
		
		// Toggling the button off and on makes its components rerun their disable and enable
		// handlers with the new collider state.
		m_Button_GetPrize.SetActive(false);
		m_Button_GetPrize.SetActive(true);
	}

	//--------------------------------------------------
	
	private void SelectOne(int nIndex)
	{	
		GameObject UI = GameObject.FindWithTag("UI");
		UI.GetComponent<Base>().m_AttireInfo.SetActive(true);
		
		UI.GetComponent<Base>().m_AttireInfo.SendMessage("Reset", DailyExchangeHelper.InStance().mExchangeNeed[nIndex], SendMessageOptions.DontRequireReceiver);
	}
	
	//-------------------------------------------------
	
	private void GetPrize()
	{
		// When the daily flag is false, a fixed notice is shown in the tip window and no request
		// is sent.
		if(!DailyExchangeHelper.InStance().mbExChangeToday)
		{
			Base.GetInit().m_NewbieTipWindow.SetActive(true);
			Base.GetInit().m_NewbieTipWindow.SendMessage("Reset", "今天已经兑换过了，明天再来吧～～", SendMessageOptions.DontRequireReceiver);
			return;
		}
		
		DailyExchangeHelper.InStance().OnAskExchange((LitJson.JsonData resp) => {
            int nRet = (int)resp["result"];
            // On success, shows one received entry of type 4 built from 76 and the returned stars
            // value. It then shows one type 8 entry for each theme attire ID, with second
            // parameter 1.
            if (nRet == 2)
            {
				int star = (int)resp["stars"];
				ItemDesc itemdec = new ItemDesc();
				itemdec.type = 4; 
				itemdec.FillParam(76, star);
				GameData.ShowItemGet(itemdec);
				
				for(int i = 0; i<DailyExchangeHelper.InStance().mExchangeTheme.Count; ++i)
				{
					ItemDesc itemdec0 = new ItemDesc();
					itemdec0.type = 8; 
					itemdec0.FillParam(DailyExchangeHelper.InStance().mExchangeTheme[i], 1);
					GameData.ShowItemGet(itemdec0);
				}

	        }
	        else
	        {
	            GameData.ShowNotice(nRet);
	        }
		});
	}
	
	//-------------------------------------------------
	
	void ShowExchangeDetail()
	{
		// Opens the detail window and sends it Reset.
		GameObject UI = GameObject.FindWithTag("UI");
		UI.GetComponent<Base>().m_ExchangeDetail.SetActive(true);
		UI.GetComponent<Base>().m_ExchangeDetail.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);
	}
	
	//-------------------------------------------------
	
	void OnDisable()
	{
		// Pairs with the EntryScene call in OnEnable.
		StatAgent.QuitScene("Duihuan");
	}
	
	//-------------------------------------------------
}
