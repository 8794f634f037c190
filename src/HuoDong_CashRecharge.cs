/*
 * Activity panel that dresses a preview character in a fixed outfit whenever it is enabled. ToMall
 * closes the activity and world map views and opens the mall on its buy page, then sends PayEvent.
 */
using UnityEngine;
using System.Collections.Generic;

//材料补充券
public class HuoDong_CashRecharge : MonoBehaviour
{
	public GameObject	m_Girl_Obj;

	void Start ()
	{	
	}
	void Update ()
	{	
	}

	void OnEnable()
	{
		ShowGirl();
	}

	void ToMall()
	{
		Base base0 = Base.GetInit();
		base0.m_ActivitiesWindow.SetActive( false );
		base0.m_WorldMapWindow.SetActive( false );
		Base.GetInit().SendMessage( "DeleteLevel",SendMessageOptions.DontRequireReceiver );

		base0.m_MallWindow.SetActive(true);
		base0.m_MallWindow.SendMessage( "Reset",EUI_Type.Mall_Buy,SendMessageOptions.DontRequireReceiver );
		base0.m_MallWindow.SendMessage( "PayEvent",SendMessageOptions.DontRequireReceiver );
	}
	
	void ShowGirl()
	{
		//服饰物品ID
		List<int> extList = new List<int>();
		extList.Add( 1056 );
		extList.Add( 6051 );
		extList.Add( 7049 );
		extList.Add( 8021 );
		extList.Add( 10012 );
		extList.Add( 11005 );
		
		// The six IDs are turned into avatar data, and the character is then hidden, loaded and
		// shown, in that order.
		AvtData avt_data = GameData.ConvertToAvtDataFromArray( extList );
		m_Girl_Obj.SendMessage( "HideAll",SendMessageOptions.DontRequireReceiver );
		m_Girl_Obj.SendMessage( "Reset",avt_data,SendMessageOptions.DontRequireReceiver );
		m_Girl_Obj.SendMessage( "ShowGirl",SendMessageOptions.DontRequireReceiver );
	}
}
