/*
 * Shows one row of the activity list. SetData takes an option, builds its description from indx
 * and the target num, shows progress from EnlivenHelper's status array, and sets the go-to and
 * lock buttons. Those depend on completion and on whether the unlock level in m_UnlockLimit has
 * been reached. SelectOne closes the activities window and opens the screen that matches indx, and
 * LockTip shows the level needed. Both read m_Data as set by SetData. m_UnlockLimit must hold an
 * entry at every indx they use.
 */
using UnityEngine;
using System.Collections.Generic;

public class Active_Element : MonoBehaviour {
	
	public GameObject m_Label_Name		= null;
	public GameObject m_Label_Progress	= null;
	public GameObject m_Label_Prize		= null;
	public GameObject m_Label_GoTo		= null;

	public GameObject m_Button_GoTo		= null;
    public GameObject m_Button_Lock     = null;
	
	/// <summary>
	/// Holds the last option passed to SetData, and SelectOne and LockTip read its indx.
	/// </summary>
	private EnliveOptions m_Data = new EnliveOptions();

	/// <summary>
	/// Holds the mission number needed to unlock each indx, with indx itself as the list position.
	/// It is converted by MissionID_To_MissionPointID before it is compared with the player's
	/// maximum point.
	/// </summary>
	public List< int > m_UnlockLimit = new List< int >();
	
	private void SetData( EnliveOptions data ){

		m_Data = data;

		string txName = string.Empty;

		// Each known indx puts the target count num into its description text, so num 5 in the
		// clothes-making case yields a text containing 5.
		switch ( ( EEnlivenCensusIndx )m_Data.indx ) {
		case EEnlivenCensusIndx.EENLIVENCENSUS_MAPMISSION_FINISH:{
			txName = string.Format( "累计完成{0}次任务" , m_Data.num );
		}
			break;
		case EEnlivenCensusIndx.EENLIVENCENSUS_CLOTHMAKE:{
			txName = string.Format( "累计制作服装{0}次" , m_Data.num );
		}
			break;
		case EEnlivenCensusIndx.EENLIVENCENSUS_CHALLEAGELADIES:{
			txName = string.Format("累计进行{0}次挑战" , m_Data.num );

		}
			break;
		case EEnlivenCensusIndx.EENLIVENCENSUS_BUSINESSSTREETEXPLOR:{
			txName = string.Format("累计使用素材街转盘{0}次" , m_Data.num );

		}
			break;
		case EEnlivenCensusIndx.EENLIVENCENSUS_CLOTHSALENUM:{
			txName = string.Format("累计销售{0}件服装" , m_Data.num );

		}
			break;
		case EEnlivenCensusIndx.EENLIVENCENSUS_DSALEMISSION_FINISH:{
			txName = string.Format("累计完成{0}次日常销售" , m_Data.num );

		}
			break;
		case EEnlivenCensusIndx.EENLIVENCENSUS_ORDERMISSION_FINISH:{
			txName = string.Format("累计完成{0}次订单任务" , m_Data.num );

		}
			break;
		case EEnlivenCensusIndx.EENLIVENCENSUS_SHARE:{
			txName = string.Format("成功分享{0}次" , m_Data.num );

		}
			break;
		case EEnlivenCensusIndx.EENLIVENCENSUS_MAGICROOM_HAEXE:{
			txName = string.Format("童话镇中使用占星阁抽奖{0}次" , m_Data.num );

		}
			break;
		case EEnlivenCensusIndx.EENLIVENCENSUS_HEARTARENA_FINISH:{
			txName = string.Format("完成{0}次心跳1V1的比赛" , m_Data.num );

		}
			break;
		case EEnlivenCensusIndx.EENLIVENCENSUS_DAILYEXCHANGE_FINISH:{
			txName = string.Format("完成{0}次兑换" , m_Data.num );
			
		}
			break;
		case EEnlivenCensusIndx.EENLIVENCENSUS_MAPMISSION_SEVA:{
			txName = string.Format("任务中累计获得{0}次S评价" , m_Data.num );
			
		}
			break;
		// An unknown indx returns at once, so the labels and buttons keep what the previous option
		// set.
		default:
			return;
		}

		m_Label_Name.GetComponent< UILabel >().text = txName;
		// Progress shows the current status against the target, such as 3/5, and the status array
		// is read at position indx.
		m_Label_Progress.GetComponent< UILabel >().text = string.Format( "完成度：{0}/{1}" , EnlivenHelper.InStance().mEnliveStatus[ m_Data.indx ] , m_Data.num );
		m_Label_Prize.GetComponent< UILabel >().text = string.Format( "活跃度+{0}" , m_Data.enli );
		
		// Unfinished options keep the lock collider on and enable go-to only once the unlock point
		// is reached. Finished options disable both and show the done text.
		if( ( int )EnlivenHelper.InStance().mEnliveStatus[ m_Data.indx ] < m_Data.num )
		{
			// The unlock check below overwrites this value, so the final go-to state depends only
			// on that check.
			m_Button_GoTo.GetComponent< BoxCollider >().enabled = true;
			m_Label_GoTo.GetComponent< UILabel >().text = "前往>>";

            m_Button_Lock.GetComponent<BoxCollider>().enabled = true;

            // The mission number from m_UnlockLimit becomes a point id. Go-to becomes clickable
            // when the player's maximum active point is at least that id.
            int nMissionPointID = GameData.MissionID_To_MissionPointID(m_UnlockLimit[m_Data.indx]);
            if (nMissionPointID <= PlayerHelper.InStance().nMaxActivePoint)
            {
                m_Button_GoTo.GetComponent<BoxCollider>().enabled = true;
            }
            else
            {
                m_Button_GoTo.GetComponent<BoxCollider>().enabled = false;
            }


		}
		else
		{
			m_Button_GoTo.GetComponent< BoxCollider >().enabled = false;
			m_Label_GoTo.GetComponent< UILabel >().text = "已完成";

            m_Button_Lock.GetComponent<BoxCollider>().enabled = false;
		}

		// Deactivating and then reactivating the button runs its components' OnDisable and
		// OnEnable after the collider changes.
		m_Button_GoTo.SetActive( false );
		m_Button_GoTo.SetActive( true );
	}

	void SelectOne()
	{
        // The activities window closes for every indx, including those whose case below does
        // nothing.
        Base.GetInit().m_ActivitiesWindow.SetActive(false);

		switch ( ( EEnlivenCensusIndx )m_Data.indx )
		{
		// Mission finish, share and S-rating options open nothing, so for them the click only
		// closes the activities window.
		case EEnlivenCensusIndx.EENLIVENCENSUS_MAPMISSION_FINISH:
			{

			}
			break;
		case EEnlivenCensusIndx.EENLIVENCENSUS_CLOTHMAKE:
			{
                // Most cases hide the world map and send DeleteLevel to Base before opening their
                // own window. Each then sends Reset so the target screen rebuilds.
                Base.GetInit().m_WorldMapWindow.SetActive(false);

                Base.GetInit().SendMessage("DeleteLevel", SendMessageOptions.DontRequireReceiver);

                Base.GetInit().m_DepotWindow.SetActive(true);
                // SetSource is sent before Reset, so Reset runs with source 2 already set.
                Base.GetInit().m_DepotWindow.SendMessage("SetSource", 2, SendMessageOptions.DontRequireReceiver);
                Base.GetInit().m_DepotWindow.SendMessage("Reset", AttireTle.EAvtPart.AVTMAX, SendMessageOptions.DontRequireReceiver);
			}
			break;
		// Challenge, clothes sale and daily sale all open the shop screen, and daily sale also
		// opens the sale target panel.
		case EEnlivenCensusIndx.EENLIVENCENSUS_CHALLEAGELADIES:
		{
                Base.GetInit().m_WorldMapWindow.SetActive(false);

                Base.GetInit().SendMessage("DeleteLevel", SendMessageOptions.DontRequireReceiver);
                Base.GetInit().m_AinShop.SetActive(true);
                Base.GetInit().m_AinShop.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);
                Base.GetInit().m_AinShop_Scene.SetActive(true);
                Base.GetInit().m_AinShop_Scene.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);
			}
			break;
		case EEnlivenCensusIndx.EENLIVENCENSUS_BUSINESSSTREETEXPLOR:
			{
                Base.GetInit().m_WorldMapWindow.SetActive(false);

                Base.GetInit().SendMessage("DeleteLevel", SendMessageOptions.DontRequireReceiver);
                Base.GetInit().m_Street.SetActive(true);
                Base.GetInit().m_Street.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);
                Base.GetInit().m_Street.SendMessage("SetSource", 0, SendMessageOptions.DontRequireReceiver);
                Base.GetInit().m_Street_Scene.SetActive(true);
                Base.GetInit().m_Street_Scene.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);
                // The depot's m_nSrc is set to 2 directly here, apart from the messages sent to
                // the street window.
                Base.GetInit().m_DepotWindow.GetComponent<DepotWindow>().m_nSrc = 2;
			}
			break;
		case EEnlivenCensusIndx.EENLIVENCENSUS_CLOTHSALENUM:
		{
                Base.GetInit().m_WorldMapWindow.SetActive(false);

                Base.GetInit().SendMessage("DeleteLevel", SendMessageOptions.DontRequireReceiver);
                Base.GetInit().m_AinShop.SetActive(true);
                Base.GetInit().m_AinShop.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);
                Base.GetInit().m_AinShop_Scene.SetActive(true);
                Base.GetInit().m_AinShop_Scene.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);
			}
			break;
		case EEnlivenCensusIndx.EENLIVENCENSUS_DSALEMISSION_FINISH:
		{
                Base.GetInit().m_WorldMapWindow.SetActive(false);

                Base.GetInit().SendMessage("DeleteLevel", SendMessageOptions.DontRequireReceiver);
                Base.GetInit().m_AinShop.SetActive(true);
                Base.GetInit().m_AinShop.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);
                Base.GetInit().m_AinShop_Scene.SetActive(true);
                Base.GetInit().m_AinShop_Scene.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);
                Base.GetInit().m_SaleTarget.SetActive(true);
                Base.GetInit().m_SaleTarget.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);
			}
			break;
		case EEnlivenCensusIndx.EENLIVENCENSUS_ORDERMISSION_FINISH:
		{
                Base.GetInit().m_WorldMapWindow.SetActive(false);

                Base.GetInit().SendMessage("DeleteLevel", SendMessageOptions.DontRequireReceiver);
                Base.GetInit().m_OrderWindow.SetActive(true);
                Base.GetInit().m_OrderWindow.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);
			}
			break;
		case EEnlivenCensusIndx.EENLIVENCENSUS_SHARE:
		{
				
			}
			break;
		case EEnlivenCensusIndx.EENLIVENCENSUS_MAGICROOM_HAEXE:
		{
                Base.GetInit().m_WorldMapWindow.SetActive(false);

                Base.GetInit().SendMessage("DeleteLevel", SendMessageOptions.DontRequireReceiver);
                Base.GetInit().m_GamingWindow.SetActive(true);
                // The gaming window is reset with the gold type.
                Base.GetInit().m_GamingWindow.SendMessage("Reset", EUI_Type.Gaming_Gold, SendMessageOptions.DontRequireReceiver);
			}
			break;
		case EEnlivenCensusIndx.EENLIVENCENSUS_HEARTARENA_FINISH:
		{
                Base.GetInit().m_WorldMapWindow.SetActive(false);

                Base.GetInit().SendMessage("DeleteLevel", SendMessageOptions.DontRequireReceiver);
                // The 1v1 entry and its prize tip are both shown and reset.
                Base.GetInit().m_1v1_Entry.SetActive(true);
                Base.GetInit().m_1v1_Entry.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);
                Base.GetInit().m_PrizeTip_1v1.SetActive(true);
                Base.GetInit().m_PrizeTip_1v1.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);
			}
			break;
		case EEnlivenCensusIndx.EENLIVENCENSUS_DAILYEXCHANGE_FINISH:
		{
                Base.GetInit().m_WorldMapWindow.SetActive(false);

                Base.GetInit().SendMessage("DeleteLevel", SendMessageOptions.DontRequireReceiver);
                Base.GetInit().m_Exchange_BG.SetActive(true);
                // The exchange background hides its content and girl before the exchange UI is
                // reset.
                Base.GetInit().m_Exchange_BG.SendMessage("HideAll", SendMessageOptions.DontRequireReceiver);
                Base.GetInit().m_Exchange_BG.SendMessage("HideGirl", SendMessageOptions.DontRequireReceiver);
                Base.GetInit().m_Exchange_UI.SetActive(true);
                Base.GetInit().m_Exchange_UI.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);
			}
			break;
		case EEnlivenCensusIndx.EENLIVENCENSUS_MAPMISSION_SEVA:
		{
				
		}
			break;
		}

	}

    void LockTip()
    {
        // Turning the tip off and on restarts its enable handling even if it was already open.
        // Reset then gives it the unlock mission number from m_UnlockLimit.
        Base.GetInit().m_AchieveTipWindow.SetActive(false);
        Base.GetInit().m_AchieveTipWindow.SetActive(true);
        Base.GetInit().m_AchieveTipWindow.SendMessage("Reset", string.Format("到达第 {0} 关之后解锁", m_UnlockLimit[m_Data.indx]), SendMessageOptions.DontRequireReceiver);  
    }

}
