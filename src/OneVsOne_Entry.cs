/*
 * Handlers for the 1v1 entry screen. Close opens SmallLoading, and 1.25 s later ToWorldMap hides
 * this screen, opens and resets the world map and sends ChangeLevel to the UI root. Open_Taxis
 * swaps this screen for m_1v1_Taxis, while Open_StarCostWindow opens m_1v1_StarCost without hiding
 * the entry screen.
 */
using UnityEngine;
using LitJson;

public class OneVsOne_Entry : MonoBehaviour {
	
	void Start () {
	
	}
	
	void Update () {
	
	}
	
	void Reset(){
		
	}
	
	void Close(){
		
		SmallLoading.GetInit().Open(1.3f, false, true);
		// Invoke finds ToWorldMap by its name.
		Invoke("ToWorldMap", 1.25f);
	}
	
	void ToWorldMap(){
		GameObject objUI = GameObject.FindWithTag("UI");
		objUI.GetComponent<Base>().m_1v1_Entry.SetActive(false);
		
		
		objUI.GetComponent<Base>().m_WorldMapWindow.SetActive(true);	
		objUI.GetComponent<Base>().m_WorldMapWindow.SendMessage("Reset",SendMessageOptions.DontRequireReceiver);
		objUI.SendMessage("ChangeLevel",SendMessageOptions.DontRequireReceiver);
	}
	
	void Open_Taxis(){
		GameObject objUI = GameObject.FindWithTag("UI");
		objUI.GetComponent<Base>().m_1v1_Entry.SetActive(false);
		
		objUI.GetComponent<Base>().m_1v1_Taxis.SetActive(true);
		objUI.GetComponent<Base>().m_1v1_Taxis.SendMessage("Reset",SendMessageOptions.DontRequireReceiver);

	}
	
	void Open_StarCostWindow(){

		
		GameObject objUI = GameObject.FindWithTag("UI");
		
		objUI.GetComponent<Base>().m_1v1_StarCost.SetActive(true);
		objUI.GetComponent<Base>().m_1v1_StarCost.SendMessage("Reset",SendMessageOptions.DontRequireReceiver);
		
	}
}
