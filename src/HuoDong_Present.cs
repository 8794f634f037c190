/*
 * Follows the same flow as the cash recharge panel. It shows a preview character in a fixed
 * six-item outfit on enable. ToMall closes the activity and world map views and opens the mall on
 * its Mall_Present page, with no PayEvent.
 */
using UnityEngine;
using System.Collections.Generic;

//离奇装备礼包
public class HuoDong_Present : MonoBehaviour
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
		// DeleteLevel is sent to Base before the mall opens.
		Base.GetInit().SendMessage( "DeleteLevel",SendMessageOptions.DontRequireReceiver );

		base0.m_MallWindow.SetActive(true);
		base0.m_MallWindow.SendMessage( "Reset",EUI_Type.Mall_Present,SendMessageOptions.DontRequireReceiver );
	}
	
	void ShowGirl()
	{
		//服饰物品ID
		List<int> extList = new List<int>();
		extList.Add( 6073 );
		extList.Add( 7034 );
		extList.Add( 1048 );
		extList.Add( 8013 );
		extList.Add( 10022 );
		extList.Add( 14035 );
		
		AvtData avt_data = GameData.ConvertToAvtDataFromArray( extList );
		m_Girl_Obj.SendMessage( "HideAll",SendMessageOptions.DontRequireReceiver );
		m_Girl_Obj.SendMessage( "Reset",avt_data,SendMessageOptions.DontRequireReceiver );
		m_Girl_Obj.SendMessage( "ShowGirl",SendMessageOptions.DontRequireReceiver );
	}
}
