/*
 * Startup and achievement entry hooks. MoviePlay plays the intro movie from Awake and then loads
 * scene index 1. Achieve_Open shows a loading overlay and, 1.25 seconds later, hides the world map
 * and extra window and opens and resets the achievement window.
 */
using UnityEngine;
using Mono.Xml;
using LitJson;

public class MoviePlay : MonoBehaviour 
{
	// Use this for initialization
	void Awake () 
    {
        Handheld.PlayFullScreenMovie("PianTou.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput, FullScreenMovieScalingMode.Fill);

        Application.LoadLevel(1);
	}
	
}

public class Achieve_Open:MonoBehaviour
{
	void OnClick()
	{
		SmallLoading.GetInit().Open(1.3f, false, true);
		Invoke("EventFun",1.25f);
	}

	void EventFun()
	{
		Base.GetInit().m_SuperfluityWindow.SetActive(false);
		Base.GetInit().m_WorldMapWindow.SetActive(false);
		Base.GetInit().SendMessage("DeleteLevel",SendMessageOptions.DontRequireReceiver);
		Base.GetInit().m_Achievement.SetActive(true);
		Base.GetInit().m_Achievement.SendMessage("Reset",SendMessageOptions.DontRequireReceiver);
		Base.GetInit().m_Cover_Achieve.SendMessage("Cover_Next",SendMessageOptions.DontRequireReceiver);
	}
}
