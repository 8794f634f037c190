/*
 * Confirms a paid mission tip. Reset records whether gold or gem was chosen and shows the price.
 * Confirm checks the player's balance: if it is short, the pay window opens; otherwise the server
 * is asked to sell the tip. The tip window is refreshed at once and again after a successful
 * purchase.
 */
using UnityEngine;
using LitJson;

public class FailTipCostWindow : MonoBehaviour
{
	public GameObject m_Label_Info;

	private EUI_Type m_eType = EUI_Type.FailTip_Free;
	/// <summary>
	/// These prices must match the amounts written into the FailTip_Element labels, which hard-code
	/// 500 gold and 8 gems.
	/// </summary>
	private int m_nCost_Gold = 500;
	private int m_nCost_Gem = 8;
	
	private void Reset( EUI_Type eType )
	{
		m_eType = eType;

		m_Label_Info.GetComponent<UILabel>().text = string.Empty;

		switch( m_eType )
		{
		case EUI_Type.FailTip_Gold:
			m_Label_Info.GetComponent<UILabel>().text = string.Format("您确定要花费 {0} 金币\n购买提示吗？",m_nCost_Gold);
			break;
		case EUI_Type.FailTip_Gem:
			m_Label_Info.GetComponent<UILabel>().text = string.Format("您确定要花费 {0} 宝石\n购买提示吗？",m_nCost_Gem);
			break;
		default:
			break;
		}
	}
	
	void Confirm()
	{
		GameObject uiObj = GameObject.FindWithTag("UI");
		// The player's mPoint is sent as the mission to buy the tip for. FailTipWindow passes the
		// same value to each tip element.
		int nTargetMap = Singleton<PlayerHelper>.InStance().mPoint;
		switch( m_eType )
		{
		case EUI_Type.FailTip_Gold:
			if( Singleton<PlayerHelper>.InStance().GetMoney() < m_nCost_Gold )
			{
				uiObj.GetComponent<Base>().m_PayTipWindow.SetActive( true );
				uiObj.GetComponent<Base>().m_PayTipWindow.SendMessage( "Reset",EUI_Type.PayTip_Gold,SendMessageOptions.DontRequireReceiver );
			}
			else
			{
				// The second argument selects the currency: 1 here for gold, and 2 in the gem
				// branch.
				Singleton<PlayerMissionHelper>.InStance().OnAskBuyMissionTip( nTargetMap,1,
				                                                  (resp) => {
					int result = (int)resp["result"];
					if( result == 2 )//成功
					{
						Base.GetInit().m_FailTipWindow.SendMessage( "Reset",SendMessageOptions.DontRequireReceiver );
					}
					else
					{
						GameData.ShowNotice( result );
					}
				});
			}
			break;
		case EUI_Type.FailTip_Gem:
			if( Singleton<PlayerHelper>.InStance().GetGem() < m_nCost_Gem )
			{
				uiObj.GetComponent<Base>().m_PayTipWindow.SetActive( true );
				uiObj.GetComponent<Base>().m_PayTipWindow.SendMessage( "Reset",EUI_Type.PayTip_Gem,SendMessageOptions.DontRequireReceiver );
			}
			else
			{
				Singleton<PlayerMissionHelper>.InStance().OnAskBuyMissionTip( nTargetMap,2,
				                                                  (resp) => {
					int result = (int)resp["result"];
					if( result == 2 )//成功
					{
						Base.GetInit().m_FailTipWindow.SendMessage( "Reset",SendMessageOptions.DontRequireReceiver );
					}
					else
					{
						GameData.ShowNotice( result );
					}
				});
			}
			break;
		default:
			break;
		}

		// Runs before any server reply arrives, in every case including the default. ScaleEnd is
		// then sent to this object.
		Base.GetInit().m_FailTipWindow.SendMessage( "Reset",SendMessageOptions.DontRequireReceiver );
		SendMessage( "ScaleEnd",SendMessageOptions.DontRequireReceiver );
	}
}
