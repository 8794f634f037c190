/*
 * Plays a timed intro sequence: Update maps seconds since Reset to a stage number, and CustomEvent
 * runs each stage's action once, swapping numbered background and text prefabs under this object
 * and triggering the white cover. At stage 17 (65 s) StopMovie destroys the loaded prefabs, hides
 * the movie and cover, and opens the start window with background music. Reset must be called to
 * restart the clock and counters.
 */
using UnityEngine;

public class MovieWindow : MonoBehaviour {
	
	/// <summary>
	/// Current instances from ChangeBG and ChangeText; each is destroyed before its replacement is
	/// loaded.
	/// </summary>
	GameObject m_BG_Obj = null;
	GameObject m_Text_Obj = null;
	
	float m_ftTime = 0;
	
	/// <summary>
	/// Prefab counters are pre-incremented, so the first loads use bg-0 and text-0.
	/// </summary>
	int m_nBG_Index = -1;
	int m_nText_Index = -1;
	
	/// <summary>
	/// Highest stage already run; CustomEvent ignores any stage not above it.
	/// </summary>
	int m_nProgress = -1;
	
	void Update () 
	{
		// Seconds since Reset; for example 13 s falls in [12, 14) and selects stage 3. Before the
		// first Reset m_ftTime is 0, so this is time since startup.
		float ftDelta = Time.time - m_ftTime;
		
		if( ftDelta < 5 )
		{
			CustomEvent(0);
		}
		else if( ftDelta < 7 )
		{
			CustomEvent(1);
		}
		else if( ftDelta < 12 )
		{
			CustomEvent(2);
		}
		else if( ftDelta < 14 )
		{
			CustomEvent(3);
		}
		else if( ftDelta < 19 )
		{
			CustomEvent(4);
		}
		else if( ftDelta < 21 )
		{
			CustomEvent(5);
		}
		else if( ftDelta < 26 )
		{
			CustomEvent(6);
		}
		else if( ftDelta < 31 )
		{
			CustomEvent(7);
		}
		else if( ftDelta < 33 )
		{
			CustomEvent(8);
		}
		else if( ftDelta < 38 )
		{
			CustomEvent(9);
		}
		else if( ftDelta < 40 )
		{
			CustomEvent(10);
		}
		else if( ftDelta < 45 )
		{
			CustomEvent(11);
		}
		else if( ftDelta < 50 )
		{
			CustomEvent(12);
		}
		else if( ftDelta < 55 )
		{
			CustomEvent(13);
		}
		else if( ftDelta < 57 )
		{
			CustomEvent(14);
		}
		else if( ftDelta < 62 )
		{
			CustomEvent(15);
		}
		else if( ftDelta < 65 )
		{
			CustomEvent(16);
		}
		else if( ftDelta < 100 )
		{
			CustomEvent(17);
		}
		else if( ftDelta < 110 )
		{
			CustomEvent(18);
		}
		else if( ftDelta < 120 )
		{
			CustomEvent(19);
		}
		else
		{
			CustomEvent(20);
		}
	}
	
	void CustomEvent( int nProgress )
	{
		GameObject baseObj = GameObject.FindWithTag("UI");
		
		// Each stage fires once per Reset. If a long frame jumps from stage 0 straight to stage 2,
		// stage 1 is never run, because only the current stage is passed in.
		if( m_nProgress >= nProgress )
			return;
		
		m_nProgress = nProgress;
		
		switch(m_nProgress)
		{
		// Across stages 0 to 15 ChangeBG runs seven times (bg-0 to bg-6) and ChangeText ten times
		// (text-0 to text-9).
		case 0:
			baseObj.GetComponent<Base>().m_WhiteCover.SetActive(true);
			baseObj.GetComponent<Base>().m_WhiteCover.SendMessage("Reset", (int)EUI_Type.WhiteCover_Flash, SendMessageOptions.DontRequireReceiver);
			ChangeBG();
			ChangeText();
			break;
		case 1:
			baseObj.GetComponent<Base>().m_WhiteCover.SetActive(true);
			baseObj.GetComponent<Base>().m_WhiteCover.SendMessage("Reset", (int)EUI_Type.WhiteCover_None, SendMessageOptions.DontRequireReceiver);
			break;
		case 2:
			ChangeBG();
			ChangeText();
			break;
		case 3:
			baseObj.GetComponent<Base>().m_WhiteCover.SetActive(true);
			baseObj.GetComponent<Base>().m_WhiteCover.SendMessage("Reset", (int)EUI_Type.WhiteCover_None, SendMessageOptions.DontRequireReceiver);
			break;
		case 4:
			ChangeBG();
			ChangeText();
			break;
		case 5:
			baseObj.GetComponent<Base>().m_WhiteCover.SetActive(true);
			baseObj.GetComponent<Base>().m_WhiteCover.SendMessage("Reset", (int)EUI_Type.WhiteCover_None, SendMessageOptions.DontRequireReceiver);
			break;
		case 6:
			ChangeBG();
			ChangeText();
			break;
		case 7:
			ChangeText();
			break;
		case 8:
			baseObj.GetComponent<Base>().m_WhiteCover.SetActive(true);
			baseObj.GetComponent<Base>().m_WhiteCover.SendMessage("Reset", (int)EUI_Type.WhiteCover_None, SendMessageOptions.DontRequireReceiver);
			break;
		case 9:
			ChangeBG();
			ChangeText();
			break;
		case 10:
			baseObj.GetComponent<Base>().m_WhiteCover.SetActive(true);
			baseObj.GetComponent<Base>().m_WhiteCover.SendMessage("Reset", (int)EUI_Type.WhiteCover_None, SendMessageOptions.DontRequireReceiver);
			break;
		case 11:
			ChangeBG();
			ChangeText();
			break;
		case 12:
			ChangeText();
			break;
		case 13:
			ChangeText();
			break;
		case 14:
			baseObj.GetComponent<Base>().m_WhiteCover.SetActive(true);
			baseObj.GetComponent<Base>().m_WhiteCover.SendMessage("Reset", (int)EUI_Type.WhiteCover_None, SendMessageOptions.DontRequireReceiver);
			break;
		case 15:
			ChangeBG();
			ChangeText();
			break;
		case 16:
			baseObj.GetComponent<Base>().m_WhiteCover.SetActive(true);
			baseObj.GetComponent<Base>().m_WhiteCover.SendMessage("Reset", (int)EUI_Type.WhiteCover_OutFlash, SendMessageOptions.DontRequireReceiver);
			break;
		case 17:
			// Ends the sequence at 65 s; stages 18 to 20 do nothing.
			StopMovie();
			break;
		case 18:
			break;
		case 19:
			break;
		case 20:
			break;
		default:
			break;
		}
	}
	
	void StopMovie()
	{
		if( null != m_BG_Obj )
		{
			Destroy(m_BG_Obj);
			m_BG_Obj = null;
		}
		
		if( null != m_Text_Obj )
		{
			Destroy(m_Text_Obj);
			m_Text_Obj = null;
		}
		
		GameObject baseObj = GameObject.FindWithTag("UI");
		baseObj.GetComponent<Base>().m_MovieWindow.SetActive(false);
		
		baseObj.GetComponent<Base>().m_WhiteCover.SetActive(false);
		
		baseObj.GetComponent<Base>().m_StartWindow.SetActive(true);
		baseObj.GetComponent<Base>().m_StartWindow.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);
		
		Camera.main.SendMessage("BGM_Play", 1, SendMessageOptions.DontRequireReceiver);
	}
	
	void ChangeBG()
	{
		m_nBG_Index++;
		
		if( null != m_BG_Obj )
		{
			Destroy(m_BG_Obj);
			m_BG_Obj = null;
		}

		// A missing prefab leaves no background, but the index has already advanced, so later
		// stages keep their numbering.
		Object prefab = Resources.Load(string.Format("movie/prefab/bg-{0}", m_nBG_Index));
		if( null != prefab )
		{
			m_BG_Obj = (GameObject)Instantiate(prefab);
			m_BG_Obj.transform.parent = gameObject.transform;
		}
	}
	
	void ChangeText()
	{
		m_nText_Index++;
		
		if( null != m_Text_Obj )
		{
			Destroy(m_Text_Obj);
			m_Text_Obj = null;
		}
		
		Object prefab = Resources.Load(string.Format("movie/prefab/text-{0}", m_nText_Index));
		
		if( null != prefab )
		{
			m_Text_Obj = (GameObject)Instantiate(prefab);
			m_Text_Obj.transform.parent = gameObject.transform;
		}
	}
	
	/// <summary>
	/// Restarts the timeline; background and text objects already loaded stay until the next
	/// ChangeBG or ChangeText replaces them.
	/// </summary>
	void Reset()
	{
		m_ftTime = Time.time;
		m_nProgress = -1;
		
		m_nBG_Index = -1;
		m_nText_Index = -1;
	}
}
