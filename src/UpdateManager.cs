/*
 * Keeps one Dispatcher component on the main camera. It adds the component on the first request,
 * and on release disposes and destroys it so the next request creates a fresh one.
 */
using UnityEngine;

public class UpdateManager
{
	private static Dispatcher mDisp = null;

	public static Dispatcher CreateUpdateDispatcher()
	{
		if (null == mDisp)
		{
			mDisp = Camera.main.gameObject.AddComponent<Dispatcher>();
		}
		
		return mDisp;
	}
	
	public static void DestoryUpdateDispatcher()
	{
		if (null == mDisp)
		{
			return;
		}

		mDisp.Dispose();
		GameObject.Destroy(mDisp);
		mDisp = null;
	}
}
