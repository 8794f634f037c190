/*
 * Redeems a code typed into the window. An empty entry pops a warning; otherwise the code is
 * posted to the server, and each prize in a successful reply is added to the player and shown.
 */
using UnityEngine;
using LitJson;

//兑换码
public class ExchangeCodeWindow : MonoBehaviour
{
	public GameObject m_Label_Title;
	public GameObject m_Label_Tip_0;
	public GameObject m_Label_Tip_1;
	public GameObject m_Label_GetPrize;
	public GameObject m_Label_Entry;
	// Use this for initialization
	void Start()
	{
		m_Label_Title.GetComponent<UILabel>().text = "兑换码";
		m_Label_Tip_0.GetComponent<UILabel>().text = "输入兑换码领取奖励，同个游戏帐号每次活动只能领取一次奖励哦～";
		m_Label_Tip_1.GetComponent<UILabel>().text = "请输入物品兑换码：";
		m_Label_GetPrize.GetComponent<UILabel>().text = "领取奖励";
	}
	
	void Update()
	{
		
	}

	void OnEnable()
	{
		// Clears the entry each time the window opens, so a code from an earlier visit is not sent
		// again.
		m_Label_Entry.GetComponent<UILabel>().text = string.Empty;
	}

	void	GetPrize()
	{
		string strCtx = m_Label_Entry.GetComponent<UILabel>().text;
		if( strCtx.Length == 0 )
		{
			Base base0 = Base.GetInit();
			base0.m_ConfirmWindow.SetActive( true );
			base0.m_ConfirmWindow.SendMessage( "Reset","兑换码不能为空哦！",SendMessageOptions.DontRequireReceiver );
			return;
		}
		CSAskUseDCode ask = new CSAskUseDCode();
		ask.code = strCtx;
		Singleton<UnityHttpHelper>.InStance().Post( ask,5000,
		                                           (resp) => {
			int result = (int)resp["result"];
			// Only result 2 is treated as success, and any other value goes to ShowNotice. An
			// empty prizes array grants nothing, because the loop runs zero times.
			if( result == 2 )//成功
			{
				for( int jj = 0 ; jj < resp["prizes"].Count ; ++jj )
				{
					ItemDesc item0 = new ItemDesc();
					item0.type = (int)resp["prizes"][jj]["type"] ;
					item0.param = (int)resp["prizes"][jj]["param"] ;
					Singleton<PlayerHelper>.InStance().AddItem( item0 );
					
					GameData.ShowItemGet( item0 );
				}
			}
			else
			{
				GameData.ShowNotice( result );
			}
		});
	}
}
