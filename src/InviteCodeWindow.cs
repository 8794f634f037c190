/*
 * Fetches the player's own invite code from the server once, shows it, and lets it be shared. It
 * also redeems a friend's code for gems. The fetched code is kept in m_strAinCode and reused by
 * both the label and the share text.
 */
using UnityEngine;
using LitJson;

public class InviteCodeWindow : MonoBehaviour
{
	public GameObject m_Label_Info;
	public GameObject m_Label_AinCode;
	public GameObject m_Label_Code_Entry;

	private string m_strAinCode = string.Empty;	//自己的邀請码
	/// <summary>
	/// Set only after a successful fetch, so a failed request is retried the next time the window
	/// is enabled.
	/// </summary>
	private bool	m_bGetData = false;
	public GameObject m_Label_GetPrize;
	public GameObject m_Label_Entry_Tip;
	public UIButton m_Button_Share;
	// Use this for initialization
	void Start()
	{
		m_Button_Share.SetUpEvent(shareEvent, 0);
		m_Label_Info.GetComponent<UILabel>().text = "邀请小伙伴一起来换装，让小伙伴们填写你的邀请码吧~";
		m_Label_GetPrize.GetComponent<UILabel>().text = "领取奖励";
		m_Label_Entry_Tip.GetComponent<UILabel>().text = "填写您的小伙伴的邀请码，可以得到10宝石的奖励哦~（自己邀请自己可不行哦> <）";
	}

	void shareEvent( object obj )
	{
		// Uses m_strAinCode as it stands; before a successful fetch it is still empty.
		ShareManager.GetInit().Share("#小米的梦幻之旅#"
		                             , string.Format("我在玩一个叫小米的梦幻之旅的游戏，亲，你也下载一个然后帮我填个邀请码吧~~我的邀请码是{0}，不胜感激！",m_strAinCode )
		                             , null
		                             , "http://www.gamestudio.example");
	}

	void	OnEnable()
	{
		if( !m_bGetData )	//还没有获得数据
		{
			CSAskInviteCode ask = new CSAskInviteCode();
			ask.uid = Singleton<PlayerHelper>.InStance().mUID;
			Singleton<UnityHttpHelper>.InStance().Post( ask,5000,
			                                           (resp) => {
				int result = (int)resp["result"];
				Debug.Log( "申请自己的邀请码：" + result );
				if( result == 2 )//成功
				{
					m_bGetData = true;
					m_strAinCode = (string)resp["code"];
					m_Label_AinCode.GetComponent<UILabel>().text = string.Format("您的邀请码：{0}",m_strAinCode);
				}
				else
				{
					GameData.ShowNotice( result );
				}
			});
		}
		else
		{
			m_Label_AinCode.GetComponent<UILabel>().text = string.Format("您的邀请码：{0}",m_strAinCode);
		}
	}
	
	void	GetPrize()
	{
		string strCtx = m_Label_Code_Entry.GetComponent<UILabel>().text;
		// Empty input is rejected locally through the newbie tip window, without a server call.
		if( strCtx.Length == 0 )
		{
			Base base0 = Base.GetInit();
			base0.m_NewbieTipWindow.SetActive( true );
			base0.m_NewbieTipWindow.SendMessage( "Reset","邀请码不能为空哦～～",SendMessageOptions.DontRequireReceiver );
			return;
		}

		CSAskUseInviteCode ask = new CSAskUseInviteCode();
		ask.uid = Singleton<PlayerHelper>.InStance().mUID;
		ask.code = strCtx;
		Singleton<UnityHttpHelper>.InStance().Post( ask,5000,
		                                           (resp) => {
			int result = (int)resp["result"];
			Debug.Log( "使用邀请码：" + result );
			if( result == 2 )//成功
			{
				int gems = (int)resp["gems"] ;
				// Adds the returned gems to the local total rather than reading a new balance. For
				// example, 30 held plus gems 10 gives 40.
				Singleton<PlayerHelper>.InStance().SetGem( Singleton<PlayerHelper>.InStance().GetGem() + gems );
				//奖励宝石
				ItemDesc obj = new ItemDesc();
				obj.type = 2;
				obj.FillParam( gems,0 );
				GameData.ShowItemGet( obj );
			}
			else
			{
				GameData.ShowNotice( result );
			}
		});
	}
}
