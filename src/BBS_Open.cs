/*
 * On click, calls KTPlay.Show on Android. On other platforms it shows a notice that the feature is
 * not yet available, and both of that notice's buttons only log.
 */
using UnityEngine;

public class BBS_Open : MonoBehaviour
{
	void OnClick ()
	{
        if (Application.platform == RuntimePlatform.Android)
        {
        	KTPlay.Show();
        }
        else
        {
            CueWindow.GetInit().Open("该功能暂未开放！",true,OkEvent ,CancelEvent );
        }
    }

    void OkEvent()
    {
        DebugLogManager.Log("OK");
    }

    void CancelEvent()
    {
        DebugLogManager.Log("Cancel");
    }
}
