/*
 * Starts the previewed mission when clicked. With power below 4 it opens the pay tip for power
 * instead and stops. Otherwise it closes the preview and world map, plays a start sound and opens
 * a short loading screen; EventFun then opens the mission window 1.25 seconds later.
 */
using UnityEngine;

public class PrizePreviewWindow_Confirm : MonoBehaviour
{
	void OnClick ()
	{
		GameObject ui=GameObject.FindWithTag("UI");

		if(Singleton<PlayerHelper>.InStance().GetPower()<4)
		{
			ui.GetComponent<Base>().m_PayTipWindow.SetActive(true);
			ui.GetComponent<Base>().m_PayTipWindow.SendMessage("Reset",EUI_Type.PayTip_Power,SendMessageOptions.DontRequireReceiver);
			return;
		}
		ui.GetComponent<Base>().m_PrizePreviewWindow.SetActive(false);
		Base.GetInit().m_WorldMapWindow.SetActive(false);
		Base.GetInit().SendMessage("DeleteLevel",SendMessageOptions.DontRequireReceiver);

		// 音效
		Object pkVoiceObj=Resources.Load("voice/prefab/mission-start");
		if(null!=pkVoiceObj)
		{
			GameObject VoiceObj = (GameObject)GameObject.Instantiate(pkVoiceObj);
			// The sound object is destroyed after 3 seconds; a missing resource skips only the
			// sound.
			GameObject.Destroy(VoiceObj,3f);
		}
		
		ui.GetComponent<Base>().m_Cover_ChangeAttire.SendMessage("Cover_Next",SendMessageOptions.DontRequireReceiver);

		SmallLoading.GetInit().Open(1.3f,true,true);
		// EventFun runs after 1.25 seconds, just before the 1.3 passed to the loading screen.
		Invoke("EventFun",1.25f);
	}
	
	private void EventFun()
	{
		Base.GetInit().m_Mission.SetActive(true);
		Base.GetInit().m_Mission.SendMessage("Reset",EUI_Type.MissionChange,SendMessageOptions.DontRequireReceiver);
		MissionStatus missionStatus =Singleton<PlayerMissionHelper>.InStance().FindMapMissionStatus(1);
		// A null status for map mission 1 also opens the event window with 0.
		if(null==missionStatus)
		{
			Base.GetInit().m_EventWindow.SetActive(true);
			Base.GetInit().m_EventWindow.SendMessage("Reset",0,SendMessageOptions.DontRequireReceiver);
		}
	}
}
