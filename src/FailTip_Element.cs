/*
 * Shows one mission tip option: free, gold or gem. Reset decides whether the tip is already
 * unlocked, using local prefs for the free tip and server mission status for paid ones, and shows
 * either the tip text or the price text. OnClick unlocks a free tip locally or opens the cost
 * window for a paid one.
 */
using UnityEngine;
using LitJson;

public class FailTip_Element : MonoBehaviour
{
	public GameObject m_Label_Text;
	public EUI_Type m_eType = EUI_Type.FailTip_Free;

	private int m_nMissionID;
	/// <summary>
	/// Set by Reset; while it is true, OnClick does nothing.
	/// </summary>
	private bool m_bHasBuy;
	// Use this for initialization
	void Start()
	{
	}
	
	void Update()
	{
	}
	
	void Reset( int nID )
	{
		m_nMissionID = nID;
		m_Label_Text.GetComponent<UILabel>().text = string.Empty;

		MissionHelper.MissionTle miTle = Singleton<MissionHelper>.InStance().FindMissionTle( m_nMissionID );
		// With no mission entry, the label stays empty and m_bHasBuy keeps its previous value.
		if( miTle == null )
		{
			return;
		}

		bool bHasBuy = true;	//本事件是否可以购买
		string strGlobalTip = string.Empty;//平时提示
		string strAdviseTip = string.Empty;//购买得来的提示
		switch( m_eType )
		{
		case EUI_Type.FailTip_Free:
			strGlobalTip = "[FF6D3B]免费[-][3D2839]获得贝露不耐烦提示[-]";
			//广告提示文本
			AdviseHelper.AdviseCtx advise_free = Singleton<AdviseHelper>.InStance().FindAdvise( m_nMissionID );
			if( advise_free != null )
			{
				strAdviseTip = string.Format( "{0}{1}{2}","[3D2839]",advise_free.adFree,"[-]" );
			}

			// For mission 12 the key is "12free". GetInt returns 0 for a missing key, so a free
			// tip that was never clicked counts as not unlocked.
			string strkey_free = string.Format( "{0}free",m_nMissionID );
			if( PlayerPrefs.GetInt( strkey_free ) == 0 )
			{
				bHasBuy = false;
			}
			else
			{
				bHasBuy = true;
			}
			break;
		case EUI_Type.FailTip_Gold:
			strGlobalTip = "[FF7F34]500金币[-][3D2839]买地摊胡萝卜\n获得贝露模糊提示[-]";
			//广告提示文本
			AdviseHelper.AdviseCtx advise_gold = Singleton<AdviseHelper>.InStance().FindAdvise( m_nMissionID );
			if( advise_gold != null )
			{
				strAdviseTip = string.Format( "{0}{1}{2}","[3D2839]",advise_gold.adGold,"[-]" );
			}

			MissionStatus status_gold = Singleton<PlayerMissionHelper>.InStance().FindMapMissionStatus( m_nMissionID );
			// A missing status record counts as not bought, and a nonzero goldAd counts as bought.
			if( status_gold == null )
			{
				bHasBuy = false;
			}
			else
			{
				if( status_gold.goldAd == 0 )
				{
					bHasBuy = false;
				}
				else
				{
					bHasBuy = true;
				}
			}
			break;
		case EUI_Type.FailTip_Gem:
			strGlobalTip = "[48B4D7]8宝石[-][3D2839]买商场胡萝卜\n获得贝露准确提示[-]";
			//广告提示文本
			AdviseHelper.AdviseCtx advise_gem = Singleton<AdviseHelper>.InStance().FindAdvise( m_nMissionID );
			if( advise_gem != null )
			{
				strAdviseTip = string.Format( "{0}{1}{2}","[3D2839]",advise_gem.adGem,"[-]" );
			}
			
			MissionStatus status_gem = Singleton<PlayerMissionHelper>.InStance().FindMapMissionStatus( m_nMissionID );
			if( status_gem == null )
			{
				bHasBuy = false;
			}
			else
			{
				if( status_gem.gemAd == 0 )
				{
					bHasBuy = false;
				}
				else
				{
					bHasBuy = true;
				}
			}
			break;
		default:
			return;
		}

		// When the tip is unlocked but no advise entry exists, strAdviseTip is still empty, so the
		// label ends up blank.
		if( bHasBuy )
		{
			m_Label_Text.GetComponent<UILabel>().text = strAdviseTip;
			m_bHasBuy = true;
		}
		else
		{
			m_Label_Text.GetComponent<UILabel>().text = strGlobalTip;
			m_bHasBuy = false;
		}
	}

	void OnClick()
	{
		if( m_bHasBuy )
		{
			return;
		}
		GameObject uiObj = GameObject.FindWithTag( "UI" );
		MissionHelper.MissionTle miTle = Singleton<MissionHelper>.InStance().FindMissionTle( m_nMissionID );
		if( miTle == null )
		{
			return;
		}
		switch( m_eType )
		{
		case EUI_Type.FailTip_Free:
			string strPlayerPrefKey = string.Format( "{0}free",m_nMissionID );
			// Marks the free tip as used and saves at once. The window Reset that follows re-runs
			// Reset here, which now finds the key and shows the tip text.
			PlayerPrefs.SetInt( strPlayerPrefKey,1 );
			PlayerPrefs.Save();

			uiObj.GetComponent<Base>().m_FailTipWindow.SendMessage( "Reset",SendMessageOptions.DontRequireReceiver );
			break;
		case EUI_Type.FailTip_Gold:
		case EUI_Type.FailTip_Gem:
			uiObj.GetComponent<Base>().m_FailTipCost.SetActive( true );
			uiObj.GetComponent<Base>().m_FailTipCost.SendMessage( "Reset",m_eType,SendMessageOptions.DontRequireReceiver );
			break;
		default:
			break;
		}
	}
}
