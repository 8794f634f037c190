/*
 * Closes the suit achievement window behind a short loading screen. After 1.25 seconds it closes
 * the window's elements, swaps the window for its entry panel, resets that panel and clears all
 * clothing asset bundles.
 */
using UnityEngine;

public class SuitAchieveWindow_Close : MonoBehaviour
{
	void OnClick ()
	{
		SmallLoading.GetInit().Open(1.3f,false,true);
		Invoke("EventFun",1.25f);
	}

	private void EventFun()
	{
		// Close is sent while the window is still active, before it is hidden.
		Base.GetInit().m_SuitAchieveWindow.SendMessage("Close",SendMessageOptions.DontRequireReceiver);
		Base.GetInit().m_SuitAchieveWindow.SetActive(false);
		Base.GetInit().m_SuitAchieve_Entry.SetActive(true);
		Base.GetInit().m_SuitAchieve_Entry.SendMessage("Reset",SendMessageOptions.DontRequireReceiver);

		ClothingResManager.GetInit().ClearAllAssetBundle(true);
	}                 
}
